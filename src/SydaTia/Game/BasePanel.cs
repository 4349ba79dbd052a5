/*
 * Gives every derived panel shared link handlers that open another panel through the UIMgr
 * singleton, plus a back-key handler. The yard and house links first play the door sound looked up
 * from the const table. The yard, shop, house and lottery links, and the back key, close the
 * calling panel after acting, but only while m_CloseSelf is true. The mail, purchase and prepare
 * links always leave the calling panel open.
 */
using Ixberex;
using UnityEngine;

using EventID = SydaTia.Game.EventID;


namespace SydaTia.Game
{
    public class BasePanel : AbstractPanel
    {
        /// <summary>
        /// Defaults to true. A subclass that sets it false stays open on link clicks, and its back
        /// key is ignored with NONE.
        /// </summary>
        protected bool m_CloseSelf = true;

        #region button click

        protected void OnClickYardLinkButton()
        {
            TMonoSingleton<AudioMgr>.S.PlaySound(TDConstTable.QueryString(ConstType.SOUND_OPEN_DOOR, string.Empty));
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.YardPanel);
            // The next panel is opened before this one closes, so the opening sound and the new
            // panel are requested while this panel is still live.
            if(m_CloseSelf)
            {
                CloseSelfPanel();
            }
        }

        protected void OnClickMailLinkButton()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.MailPanel);
        }

        protected void OnClickShopLinkButton()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.ShopPanel);
            if (m_CloseSelf)
            {
                CloseSelfPanel();
            }
        }

        protected void OnClickHouseLinkButton()
        {
            TMonoSingleton<AudioMgr>.S.PlaySound(TDConstTable.QueryString(ConstType.SOUND_OPEN_DOOR, string.Empty));
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.HousePanel);
            if (m_CloseSelf)
            {
                CloseSelfPanel();
            }
        }

		protected void OnClickPurchaseLinkButton()
		{
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.PurchasePanel);
		}

        protected void OnClickLotteryLinkButton()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.LotteryPanel);
            if (m_CloseSelf)
            {
                CloseSelfPanel();
            }
        }

        protected void OnClickPrepareLinkButton()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.PreparePanel);
        }
        #endregion

        /// <summary>
        /// Closing and returning PROCESS_AND_BLOCK marks the back press as handled. With
        /// m_CloseSelf false it does nothing and returns NONE.
        /// </summary>
        public override BackKeyCodeResult OnBackKeyDown()
        {
            if(m_CloseSelf)
            {
                CloseSelfPanel();
                return BackKeyCodeResult.PROCESS_AND_BLOCK;
            }
            else
            {
                return BackKeyCodeResult.NONE;
            }
        }
    }
}
