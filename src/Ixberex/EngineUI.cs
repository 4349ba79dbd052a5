namespace Ixberex
{
    /// <summary>
    /// 引擎界面
    /// </summary>
    public enum EngineUI
    {
        /// <summary>
        /// 临时，逻辑UI
        /// </summary>
        Engine = 100000,
        /// <summary>
        /// 飘字界面UI
        /// </summary>
        FloatMessagePanel = 100001,
        /// <summary>
        /// 提示面板UI
        /// </summary>
        LightMessagePanel = 100002,
        /// <summary>
        /// MsgBox的UIID
        /// </summary>
        MsgBoxPanel = 100003,
        /// <summary>
        /// 跳转界面UI
        /// </summary>
        TransitionPanel = 100004,
        /// <summary>
        /// 高亮遮挡面板UI
        /// </summary>
        HighlightMaskPanel = 100005,
        /// <summary>
        /// 引导手UI
        /// </summary>
        GuideHandPanel = 100006,
        /// <summary>
        /// 引导面板UI
        /// </summary>
        GuidePanel = 100007,
        /// <summary>
        /// 遮罩面板UI
        /// </summary>
        MaskPanel = 100008,
        /// <summary>
        /// 颜色渐出度切换场景界面UI
        /// </summary>
        ColorFadeTransition = 100009,
        /// <summary>
        /// 退出提示框面板UI
        /// </summary>
        ExitPanel = 100010
    }
}
