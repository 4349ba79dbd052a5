namespace Ixberex
{
    /// <summary>
    /// Events sent by the SDK wrappers. EventSystem keys every enum by its int value, so these
    /// start at 200000, clear of the game's EventID values that count up from 0.
    /// </summary>
    public enum SDKEventID
    {
        OnAdLoadEvent = 200000,
        OnAdFailedLoadEvent,
        OnAdCloseEvent,
        OnAdRewardEvent,
        OnFBLoginEvent,
        OnFBRefreshRankScoreEvent,
        OnShareImageFinish,
        OnFBRequestFinsh,
        OnPurchaseInitSuccess
    }
}
