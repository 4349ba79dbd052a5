/*
 * Collects a name for the frog. OK rejects an empty name with a localized float message. Otherwise
 * it passes the name to the frog's Born call, opens the born-info panel and closes itself.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class BornPanel : AbstractPanel
    {
        [SerializeField]
        private InputField m_NameInput;
        [SerializeField]
        private Button m_OKButton;

        #region AbstractPanel
        protected override void OnUIInit()
        {
            m_OKButton.onClick.AddListener(OnClickOKButton);
        }

        protected void OnClickOKButton()
        {
            string name = m_NameInput.text;
            // Only null or empty text is rejected; a name of spaces passes through to Born.
            if (string.IsNullOrEmpty(name))
            {
                TSingleton<FloatMessage>.S.ShowMsg(TDLanguageTable.Get("TIPS_INVALID_NAME"));
                return;
            }

            TSingleton<GameplayMgr>.S.frog.Born(name);
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.BornInfoShowPanel);
            CloseSelfPanel();
        }
        #endregion
    }
}
