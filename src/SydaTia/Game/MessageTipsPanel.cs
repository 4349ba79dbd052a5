using System;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    /// <summary>
    /// A single message with an OK button. The callback runs once when the panel closes, with
    /// true, since the message has then been read.
    /// </summary>
    public class MessageTipsPanel : BasePanel
    {
        public enum UIMode
        {
            GREED = 0,
        }

        [SerializeField]
        private Text m_MessageLabel;

        [SerializeField]
        private Button m_OKButton;

        private Action<bool> m_Callback;

        public static void ShowMessageTipsPanel(UIMode mode, string msg, Action<bool> callback = null)
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.MessageTipsPanel, mode, msg, callback);
        }

        protected override void OnUIInit()
        {
            m_OKButton.onClick.AddListener(CloseSelfPanel);
        }

        /// <summary>
        /// args: the UIMode, the message and the callback (null when none was given).
        /// </summary>
        protected override void OnPanelOpen(params object[] args)
        {
            m_MessageLabel.text = args[1] as string;
            m_Callback = args[2] as Action<bool>;
        }

        protected override void OnClose()
        {
            if (m_Callback != null)
            {
                m_Callback(true);
            }
        }
    }
}
