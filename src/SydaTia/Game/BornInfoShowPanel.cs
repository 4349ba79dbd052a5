using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    /// <summary>
    /// Shows the newborn frog's name, gender and country. Birth stopped the start-up checks, so
    /// closing this panel runs them again from the start.
    /// </summary>
    public class BornInfoShowPanel : BasePanel
    {
        [SerializeField]
        private Text m_NameLabel;

        [SerializeField]
        private Image m_GenderImage;

        [SerializeField]
        private Text m_CountryLabel;

        [SerializeField]
        private Button m_OKButton;

        protected override void OnUIInit()
        {
            m_OKButton.onClick.AddListener(CloseSelfPanel);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            FrogInfo info = DataClassHandler<FrogInfo>.data;
            m_NameLabel.text = info.GetFrogName();
            m_GenderImage.sprite = FindSprite(string.Format("FrogGender_{0}", info.GetGender()), true);
            // The stored country is a language key.
            m_CountryLabel.text = TDLanguageTable.Get(info.GetFrogCountry());
        }

        protected override void OnClose()
        {
            TSingleton<StateChecker>.S.StartChecker();
        }
    }
}
