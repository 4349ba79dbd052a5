/*
 * Registers UI panel definitions with UIDataTable, each entry tying a UI id to a relative resource
 * path plus two further settings. The static RegisterStaticPanel needs no instance and registers
 * only the logo panel, with AB mode off. When the module component awakes, it switches AB mode on
 * and registers the engine, SDK and game panels and one page. Both routes call InitUIPath first,
 * so the prefix templates are in place whichever runs.
 */
using Ixberex;

namespace SydaTia.Game
{
    public class UIDataModule : AbstractModule
    {
        public UIDataModule ()
		{
		}

		/// <summary>
		/// Registers LogoPanel alone, with AB mode switched off, so the logo can be registered
		/// without creating the module.
		/// </summary>
		public static void RegisterStaticPanel()
		{
            InitUIPath();
			UIDataTable.SetABMode (false);
            UIDataTable.AddPanelData(UIID.LogoPanel, null, "LogoPanel/LogoPanel", true, 0);
		}

		/// <summary>
		/// Sets the prefixes again because RegisterStaticPanel may not have run, then registers the
		/// full list.
		/// </summary>
		protected override void OnComAwake()
		{
            InitUIPath();
			RegisterAllPanel();
		}

        /// <summary>
        /// Panels and pages share one format template whose {0} takes the relative path given at
        /// registration; filled with string.Format, "Game/YardPanel" would become
        /// "Resources/UI/Panels/Game/YardPanel".
        /// </summary>
        private static void InitUIPath()
        {
            PanelData.PREFIX_PATH = "Resources/UI/Panels/{0}";
            PageData.PREFIX_PATH = "Resources/UI/Panels/{0}";
        }

		/// <summary>
		/// 注册所有UI面板信息到UIDataTable中
		/// </summary>
		private void RegisterAllPanel()
		{
            // Switched on before any entry below is added, unlike RegisterStaticPanel, which adds
            // LogoPanel with it off.
            UIDataTable.SetABMode(true);

            // Engine-level panels: the message, message box, mask and fade transition panels pass
            // 1 as the last argument, while the two guide panels pass 0, as nearly all the game
            // panels do.
            UIDataTable.AddPanelData(EngineUI.FloatMessagePanel, null, "Common/FloatMessagePanel", true, 1);
            UIDataTable.AddPanelData(EngineUI.MsgBoxPanel, null, "Common/MsgBoxPanel", true, 1);
            UIDataTable.AddPanelData(EngineUI.HighlightMaskPanel, null, "Guide/HighlightMaskPanel", true, 0);
            UIDataTable.AddPanelData(EngineUI.GuideHandPanel, null, "Guide/GuideHandPanel", true, 0);
            UIDataTable.AddPanelData(EngineUI.MaskPanel, null, "Common/MaskPanel", true, 1);
            UIDataTable.AddPanelData(EngineUI.ColorFadeTransition, null, "Common/ColorFadeTransition", true, 1);

            // 广告调试界面
            UIDataTable.AddPanelData(SDKUI.AdTestPanel, null, "Common/AdTestPanel", true, 0);

            // NativeBanner测试面板
            UIDataTable.AddPanelData(SDKUI.NativeBannerTestPanel, null, "Common/NativeBannerTestPanel", true, 0);

            // 统一广告显示面板
            UIDataTable.AddPanelData(SDKUI.AdDisplayer, null, "Common/AdDisplayer", false, 1);
            // NativeBanner广播面板
            UIDataTable.AddPanelData(SDKUI.NativeAdPanel, null, "Common/NativeAdPanel", true, 0);

            // Facebook-related SDK panels; FBTestPanel sits under Common while the other Facebook
            // panels sit in the Facebook folder.
            UIDataTable.AddPanelData(SDKUI.FBTestPanel, null, "Common/FBTestPanel", true, 0);
            UIDataTable.AddPanelData(SDKUI.FBLoginPanel, null, "Facebook/FBLoginPanel", true, 0);
            UIDataTable.AddPanelData(SDKUI.FBLogoutPanel, null, "Facebook/FBLogoutPanel", true, 0);
            UIDataTable.AddPanelData(SDKUI.FBPlayerInfoPanel, null, "Facebook/FBPlayerInfoPanel", true, 0);
            UIDataTable.AddPanelData(SDKUI.FBRankPanel, null, "Facebook/FBRankPanel", true, 0);
            UIDataTable.AddPanelData(SDKUI.NativeAdHandlerPanel, null, "Common/NativeAdHandlerPanel", true, 0);

            // Game panels, each under the Game folder unless noted, and all registered with true
            // and 0.
            UIDataTable.AddPanelData(UIID.YardPanel,null,"Game/YardPanel",true,0);
            UIDataTable.AddPanelData(UIID.MailPanel,null,"Game/MailPanel",true,0);
            UIDataTable.AddPanelData(UIID.HousePanel, null, "Game/HousePanel", true, 0);
            UIDataTable.AddPanelData(UIID.ShopPanel, null, "Game/ShopPanel", true, 0);
            UIDataTable.AddPanelData(UIID.PreparePanel, null, "Game/PreparePanel", true, 0);
            UIDataTable.AddPanelData(UIID.RecordPanel, null, "Game/RecordPanel", true, 0);
            UIDataTable.AddPanelData(UIID.BagPanel, null, "Game/BagPanel", true, 0);
            UIDataTable.AddPanelData(UIID.HandBookPanel, null, "Game/HandBookPanel", true, 0);
            UIDataTable.AddPanelData(UIID.AlbumPanel, null, "Game/AlbumPanel", true, 0);
            UIDataTable.AddPanelData(UIID.RenamePanel, null, "Game/RenamePanel", true, 0);
            UIDataTable.AddPanelData(UIID.BornPanel, null, "Game/BornPanel", true, 0);
            UIDataTable.AddPanelData(UIID.TitlePanel, null, "Game/TitlePanel", true, 0);
            UIDataTable.AddPanelData(UIID.AchievementUnlockPanel, null, "Game/AchievementUnlockPanel", true, 0);
            UIDataTable.AddPanelData(UIID.AchievemnetCompletePanel, null, "Game/AchievementCompletePanel", true, 0);
            // IconTagPanel is the only entry registered as a page, through AddPageData, which
            // takes just the id, null and the path.
            UIDataTable.AddPageData(UIID.IconTagPanel, null, "Game/IconTagPanel");
            UIDataTable.AddPanelData(UIID.TravelDiaryPanel, null, "Game/TravelDiaryPanel", true, 0);
            UIDataTable.AddPanelData(UIID.ShopRequestDialog, null, "Game/ShopRequestDialog", true, 0);
            UIDataTable.AddPanelData(UIID.SingleLineMsgPanel, null, "Game/SingleLineMsgPanel", true, 0);
            UIDataTable.AddPanelData(UIID.LotteryPanel, null, "Game/LotteryPanel", true, 0);
            UIDataTable.AddPanelData(UIID.LotteryAnimationPanel, null, "Game/LotteryAnimationPanel", true, 0);
            UIDataTable.AddPanelData(UIID.ReceiveItemPanel, null, "Game/ReceiveItemPanel", true, 0);
            UIDataTable.AddPanelData(UIID.LoadingPanel, null, "Game/LoadingPanel", true, 0);
            UIDataTable.AddPanelData(UIID.MainTopMenuPanel, null, "Game/MainTopMenuPanel", true, 0);
            UIDataTable.AddPanelData(UIID.PurchasePanel, null, "Game/PurchasePanel", true, 0);
            UIDataTable.AddPanelData(UIID.AchievementPanel, null, "Game/AchievementPanel", true, 0);
            UIDataTable.AddPanelData(UIID.FrogInfoPanel, null, "Game/FrogInfoPanel", true, 0);
            UIDataTable.AddPanelData(UIID.PhotoShowPanel, null, "Game/PhotoShowPanel", true, 0);
            UIDataTable.AddPanelData(UIID.BornInfoShowPanel, null, "Game/BornInfoShowPanel", true, 0);
            UIDataTable.AddPanelData(UIID.MessageTipsPanel, null, "Game/MessageTipsPanel", true, 0);
            UIDataTable.AddPanelData(UIID.RatePanel, null, "Game/RatePanel", true, 0);
            UIDataTable.AddPanelData(UIID.WorldMapPanel, null, "Game/WorldMapPanel", true, 0);
            UIDataTable.AddPanelData(UIID.SettingPanel, null, "Game/SettingPanel", true, 0);
            UIDataTable.AddPanelData(UIID.FrogMessagePanel, null, "Game/FrogMessagePanel", true, 0);
            UIDataTable.AddPanelData(UIID.RewardShowPanel, null, "Game/RewardShowPanel", true, 0);
            // GuideTipsPanel and HotfixPanel are the two entries in this group that live outside
            // the Game folder.
            UIDataTable.AddPanelData(UIID.GuideTipsPanel, null, "Common/GuideTipsPanel", true, 0);
            UIDataTable.AddPanelData(UIID.HotfixPanel, null, "HotfixPanel/HotfixPanel", true, 0);
            // DeleteLetterPanel loads the prefab named DeleteRequestDialog, so its id and asset
            // name differ.
            UIDataTable.AddPanelData(UIID.DeleteLetterPanel, null, "Game/DeleteRequestDialog", true, 0);
            UIDataTable.AddPanelData(UIID.ChangeSexPanel, null, "Game/ChangeSexPanel", true, 0);
            UIDataTable.AddPanelData(UIID.SignPanel, null, "Game/SignPanel", true, 0);
            UIDataTable.AddPanelData(UIID.OfflineIncomePanel, null, "Game/OfflineIncomePanel", true, 0);
        }
    }
}
