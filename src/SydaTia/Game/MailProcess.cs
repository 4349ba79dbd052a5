/*
 * Creates mails and tips, deletes them, and opens them by dispatching on their process code.
 * OnSingletonInit builds the code-to-handler table. OpenMailInfo finds the handler and runs it
 * with a completion callback; that callback removes the entry as needed and then calls the
 * caller's callBack. A handler has to invoke its callback for this chain to go on.
 */
using UnityEngine;
using Ixberex;
using System.Collections.Generic;
using System;

namespace SydaTia.Game
{
    public class MailProcess : Ixberex.TSingleton<MailProcess>
    {
        /// <summary>
        /// A handler receives the completion callback and the entry, and reports true or false
        /// through the callback.
        /// </summary>
        public delegate void MailProcessFunc(Action<bool> callback, MailInfo msg);

        protected Dictionary<int, MailProcessFunc> m_ProcessFunc;

        public override void OnSingletonInit()
        {
            // Dictionary.Add throws on a repeated key, so each MailType can be registered only
            // once.
            m_ProcessFunc = new Dictionary<int, MailProcessFunc>();
            m_ProcessFunc.Add(MailType.FrogTravelHomeTips, FrogTravelAction.ProcessTipsAction);
            m_ProcessFunc.Add(MailType.FrogSendLetterMail, FrogMomentAction.ProcessMailAction);
            m_ProcessFunc.Add(MailType.FrogSendItemMail, FrogTravelAction.ProcessMailAction);
            m_ProcessFunc.Add(MailType.CommonMsgTips, ProcessCommonMsgTips);
            m_ProcessFunc.Add(MailType.FriendSendItemMail, FriendVisitEvent.ProcessMailAction);
        }

        public void PostMail(int process, int senderID, string title, string action)
        {
            MailInfo mailInfo = new MailInfo(process, senderID, title, action, true);
            ActiveMgr.data.AddMailInfo(mailInfo);
        }

        public void PostTips(int process, string action)
        {
            // A tip gets sender -1, no title and isMail false, so it goes to the tips list.
            MailInfo mailInfo = new MailInfo(process, -1, null, action, false);
            ActiveMgr.data.AddTipsInfo(mailInfo);
        }

        public void DeleteMailInfo(MailInfo info)
        {
            if (info == null)
                return;
            if (info.GetIsMail())
                ActiveMgr.data.RemoveMailInfo(info);
            else ActiveMgr.data.RemoveTipsInfo(info);
        }

        public void OpenMailInfo(Action callBack, MailInfo info, bool delete)
        {
            if (info == null)
                return;

            MailProcessFunc mailProcess;
            // For an unknown code, this logs and returns without calling callBack.
            if (!m_ProcessFunc.TryGetValue(info.GetProcess(), out mailProcess))
            {
                Log.e("Not Find Process For Mail.");
                return;
            }

            mailProcess(delegate (bool result)
            {
                if (info.GetIsMail())
                {
                    // A mail is removed only when the handler reported true and delete was
                    // requested; a tip is removed whatever the result or the delete flag.
                    if (result && delete)
                        ActiveMgr.data.RemoveMailInfo(info);
                }
                else
                {
                    ActiveMgr.data.RemoveTipsInfo(info);
                }
                // Runs after the removal, so a caller that reads the lists again sees them without
                // this entry.
                if (callBack != null)
                    callBack();
            }
            , info);
        }

        protected void ProcessCommonMsgTips(Action<bool> callback, MailInfo msg)
        {
            // Shows the entry's action text in a GREED-mode message panel and passes the
            // completion callback straight to it.
            MessageTipsPanel.ShowMessageTipsPanel(MessageTipsPanel.UIMode.GREED, msg.GetAction(), callback);
        }
    }
}
