using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    /// <summary>
    /// Shows one letter large, with the frog's note. Delete asks through the delete dialog; the
    /// panel closes once a letter is removed, since the shown one may be gone.
    /// </summary>
    public class PhotoShowPanel : BasePanel
    {
        [SerializeField]
        private LetterView m_LetterView;

        [SerializeField]
        private Text m_NoteLabel;

        [SerializeField]
        private Button m_CloseButton;

        [SerializeField]
        private Button m_DeleteButton;

        private LetterInfo m_Letter;

        protected override void OnUIInit()
        {
            m_CloseButton.onClick.AddListener(CloseSelfPanel);
            m_DeleteButton.onClick.AddListener(OnDeleteButtonClick);
        }

        protected override void OnOpen()
        {
            RegisterEvent(EventID.OnLetterUpdate, OnLetterUpdate);
        }

        /// <summary>
        /// args[0] is the LetterInfo; its letter id must exist in the letter table.
        /// </summary>
        protected override void OnPanelOpen(params object[] args)
        {
            m_Letter = args[0] as LetterInfo;
            m_LetterView.SetData(m_Letter.GetLetterID(), m_Letter.GetFriendID(), m_Letter.GetActionTime(), m_Letter);
            TDLetter letter = TDLetterTable.GetData(m_Letter.GetLetterID());
            // With a playmate in the photo, the note names it.
            m_NoteLabel.text = m_Letter.GetFriendID() > 0 ? letter.GetNoteWithFriend(m_Letter.GetFriendID()) : letter.GetNote();
        }

        private void OnDeleteButtonClick()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.DeleteLetterPanel, m_Letter);
        }

        private void OnLetterUpdate(int key, params object[] args)
        {
            CloseSelfPanel();
        }
    }
}
