/*
 * Prompts for an app update. On open it looks up the config entry for the running app's bundle
 * identifier and shows its version and description. OK passes that entry to RemoteConfigMgr to
 * open the download link, and Cancel closes the panel.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class HotfixPanel : AbstractPanel
    {
        [SerializeField]
        private Button m_OKButton;
        [SerializeField] 
        private Button m_CancelButton;
        [SerializeField]
        private Text m_VisionLabel;

        [SerializeField] 
        private Text m_DescLabel;

        [SerializeField]
        private string m_BundleID;

        private TDAppConfigTable.ConfigHandler m_Handler;
        
        protected override void OnUIInit()
        {
            m_OKButton.onClick.AddListener(GoToDownLoad);
            m_CancelButton.onClick.AddListener(CloseSelfPanel);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            // Each open overwrites the serialized bundle ID with Application.identifier, so the
            // Inspector value never reaches the lookup.
            m_BundleID = Application.identifier;
            m_Handler = TDAppConfigTable.GetConfigHandler(m_BundleID);
            UpdateUI();
        }

        void UpdateUI()
        {
            m_VisionLabel.text = m_Handler.version;
            m_DescLabel.text = m_Handler.desc;
        }

        void GoToDownLoad()
        {
            TSingleton<RemoteConfigMgr>.S.OpenAppDownloadUrl(m_Handler);
        }
    }
}
