namespace Ixberex
{
    /// <summary>
    /// Ui ids of the SDK panels, apart from UIID (from 0) and EngineUI (from 100000).
    /// GameplayMgr.IsPanelNeedDestroy keeps 200011, the native ad handler, through a rebuild.
    /// </summary>
    public enum SDKUI
    {
        AdTestPanel = 200001,
        NativeBannerTestPanel = 200002,
        AdDisplayer = 200003,
        NativeAdPanel = 200004,
        FBTestPanel = 200005,
        FBLoginPanel = 200006,
        FBLogoutPanel = 200007,
        FBPlayerInfoPanel = 200008,
        FBRankPanel = 200009,
        NativeAdHandlerPanel = 200011,
    }
}
