using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// The collection handbook. It hosts the IconTagPanel page, opened as its depend panel, and
    /// closes as well when the page is closed with the page's own button.
    /// </summary>
    public class HandBookPanel : BasePanel
    {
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
