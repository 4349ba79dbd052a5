using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    /// <summary>
    /// The collection handbook. It hosts the IconTagPanel page, opened as its depend panel, and
    /// closes as well when the page is closed with the page's own button.
    /// </summary>
    public class HandBookPanel : BasePanel
    {
        [SerializeField]
        private Button m_CloseButton;

        protected override void OnUIInit()
        {
            m_CloseButton.onClick.AddListener(CloseSelfPanel);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            OpenDependPanel(UIID.IconTagPanel);
        }

        private void Update()
        {
            if (TMonoSingleton<UIMgr>.S.FindPanel(UIID.IconTagPanel) == null)
            {
                CloseSelfPanel();
            }
        }
    }
}
