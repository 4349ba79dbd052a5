/*
 * Stores one mail or tip entry, plus the table of process codes. process selects the handler in
 * MailProcess, isMail decides which ActiveInfo list the entry belongs to, and action is the text
 * the handler receives. Setters mark the data dirty so the change is saved.
 */
using Ixberex;

namespace SydaTia.Game
{
    public class MailInfo : DataDirtyHandler
    {
        //正文
        public string action;
        //流程
        public int process;
        //是否显示过
        public bool hasShow;
        //是否是邮件
        public bool isMail;
        //发送者类型
        public int senderID;
        //标题
        public string mailTitle;

        public MailInfo()
        {
            SetDirtyRecorder(ActiveMgr.dataDirtyRecorder);
        }

        /// <summary>
        /// The act argument is stored as action; hasShow starts false.
        /// </summary>
        public MailInfo(int process, int senderID, string mailTitle, string act, bool isMail)
        {
            this.mailTitle = mailTitle;
            this.senderID = senderID;
            this.action = act;
            this.process = process;
            this.isMail = isMail;
            SetDirtyRecorder(ActiveMgr.dataDirtyRecorder);
        }

        public string GetMailTitle()
        {
            return mailTitle;
        }

        public bool GetIsMail()
        {
            return isMail;
        }

        /// <summary>
        /// DeleteMailInfo and OpenMailInfo read this flag to choose which list to remove from, so
        /// changing it on a stored entry makes them look in the other list.
        /// </summary>
        public void SetIsMail(bool isMail)
        {
            this.isMail = isMail;
            SetDataDirty();
        }

        public int GetProcess()
        {
            return process;
        }

        public string GetAction()
        {
            return action;
        }

        public int GetSenderID()
        {
            return senderID;
        }

        public void SetAction(string msg)
        {
            action = msg;
            SetDataDirty();
        }

        public bool GetHasShow()
        {
            return hasShow;
        }

        public void SetHasShow(bool show)
        {
            hasShow = show;
            SetDataDirty();
        }
    }


    /// <summary>
    /// These values are used as process codes and as the keys of MailProcess.m_ProcessFunc.
    /// </summary>
    public class MailType
    {
        public const int FrogTravelHomeTips = 1;
        public const int FrogSendLetterMail = 2;
        public const int FrogSendItemMail = 3;
        public const int CommonMsgTips = 4;
        public const int FriendSendItemMail = 5;
    }
}
