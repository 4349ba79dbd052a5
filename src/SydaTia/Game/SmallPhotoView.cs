using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    /// <summary>
    /// A photo slot on the house wall. A null letter hides the photo but keeps the slot, so the
    /// frame still finds it on the next fill; a shown photo opens in the photo panel on click.
    /// </summary>
    public class SmallPhotoView : MonoBehaviour
    {
        [SerializeField]
        private LetterView m_LetterView;

        [SerializeField]
        private Button m_Button;

        private LetterInfo m_Letter;

        private void Awake()
        {
            m_Button.onClick.AddListener(OnClickPhoto);
        }

        public void SetLetterInfo(AbstractPanel panel, LetterInfo letter)
        {
            m_Letter = letter;
            m_LetterView.gameObject.SetActive(letter != null);
            m_Button.interactable = letter != null;
            if (letter != null)
            {
                m_LetterView.SetData(letter.GetLetterID(), letter.GetFriendID(), letter.GetActionTime(), letter);
            }
        }

        private void OnClickPhoto()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.PhotoShowPanel, m_Letter);
        }
    }
}
