using System.Collections.Generic;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    /// <summary>
    /// One mail row: the sender's mail icon and the mail title. A click opens the mail.
    /// </summary>
    public class MailItem : UListItemView
    {
        [SerializeField]
        private Image m_SenderIcon;

        [SerializeField]
        private Text m_TitleLabel;

        [SerializeField]
        private Button m_Button;

        private MailInfo m_Mail;

        private void Awake()
        {
            // Added once, so recycled cells do not stack handlers.
            m_Button.onClick.AddListener(OnClickCell);
        }

        public void SetData(MailPanel panel, MailInfo mail)
        {
            m_Mail = mail;
            m_TitleLabel.text = mail.GetMailTitle();
            TDFriends sender = TDFriendsTable.GetData(mail.GetSenderID());
            m_SenderIcon.gameObject.SetActive(sender != null);
            if (sender != null)
            {
                m_SenderIcon.sprite = panel.FindSprite(sender.mailIcon);
            }
        }

        /// <summary>
        /// The mail is removed when its handler reports success; the list then redraws through
        /// the mail update event.
        /// </summary>
        private void OnClickCell()
        {
            TSingleton<MailProcess>.S.OpenMailInfo(null, m_Mail, true);
        }
    }

    /// <summary>
    /// Lists the mail waiting in ActiveInfo, oldest first.
    /// </summary>
    public class MailPanel : BasePanel
    {
        [SerializeField]
        private USimpleListView m_MailListView;

        [SerializeField]
        private Button m_CloseButton;

        private List<MailInfo> m_Mails;

        protected override void OnUIInit()
        {
            m_CloseButton.onClick.AddListener(CloseSelfPanel);
            m_MailListView.SetCellRenderer(OnCellRenderer);
        }

        protected override void OnOpen()
        {
            RegisterEvent(EventID.OnMailUpdate, OnMailUpdate);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            OnMailUpdate(0);
        }

        private void OnMailUpdate(int key, params object[] args)
        {
            m_Mails = DataClassHandler<ActiveInfo>.data.GetMailInfos();
            m_MailListView.SetDataCount(m_Mails.Count);
        }

        private void OnCellRenderer(Transform root, int index)
        {
            root.GetComponent<MailItem>().SetData(this, m_Mails[index]);
        }
    }
}
