using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    /// <summary>
    /// Menu shown over the yard and the house, opened as their depend panel: links to the frog's
    /// profile, the record book and the world map.
    /// </summary>
    public class MainTopMenuPanel : AbstractPanel
    {
        [SerializeField]
        private Button m_FrogInfoButton;

        [SerializeField]
        private Button m_RecordButton;

        [SerializeField]
        private Button m_WorldMapButton;

        protected override void OnUIInit()
        {
            m_FrogInfoButton.onClick.AddListener(OnFrogInfoButtonClick);
            m_RecordButton.onClick.AddListener(OnRecordButtonClick);
            m_WorldMapButton.onClick.AddListener(OnWorldMapButtonClick);
        }

        private void OnFrogInfoButtonClick()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.FrogInfoPanel);
        }

        private void OnRecordButtonClick()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.RecordPanel);
        }

        private void OnWorldMapButtonClick()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.WorldMapPanel);
        }
    }
}
