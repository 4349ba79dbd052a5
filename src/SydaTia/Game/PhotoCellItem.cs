using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    /// <summary>
    /// One album cell: draws its letter through the LetterView and, when clickable, opens the
    /// letter in the photo panel.
    /// </summary>
    public class PhotoCellItem : UListItemView
    {
        [SerializeField]
        private LetterView m_LetterView;

        [SerializeField]
        private Button m_Button;

        private LetterInfo m_Letter;

        private void Awake()
        {
            // Added once, so recycled cells do not stack handlers.
            m_Button.onClick.AddListener(OnClickCell);
        }

        public void SetData(AlbumPanel panel, bool clickable, LetterInfo letter)
        {
            m_Letter = letter;
            m_Button.interactable = clickable;
            m_LetterView.SetData(letter.GetLetterID(), letter.GetFriendID(), letter.GetActionTime(), letter);
        }

        private void OnClickCell()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.PhotoShowPanel, m_Letter);
        }
    }
}
