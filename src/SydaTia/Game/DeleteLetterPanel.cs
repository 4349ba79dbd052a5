/*
 * Asks for confirmation before removing a letter. The letter arrives as the first panel argument,
 * Confirm removes it from ActiveInfo and closes, and Cancel just closes.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class DeleteLetterPanel : AbstractPanel
    {
        [SerializeField]
        private Text m_TipsLabel;

        [SerializeField]
        private Button m_Confirm;

        [SerializeField]
        private Button m_Cancle;

        private LetterInfo m_Letter;

        protected override void OnUIInit()
        {
            m_Confirm.onClick.AddListener(OnConfirmButtonClick);
            m_Cancle.onClick.AddListener(OnCancelButtonClick);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            // With no arguments there is nothing to delete, so the panel closes at once.
            if (args == null || args.Length == 0)
            {
                CloseSelfPanel();
                return;
            }

            // A direct cast, so an argument of another type throws instead of becoming null.
            m_Letter = (LetterInfo) args[0];
        }

        private void OnCancelButtonClick()
        {
            CloseSelfPanel();
        }

        private void OnConfirmButtonClick()
        {
            // m_Letter is the one stored by OnPanelOpen.
            DataClassHandler<ActiveInfo>.data.RemoveLetterInfo(m_Letter);
            CloseSelfPanel();
        }
    }
}
