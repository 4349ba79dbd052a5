namespace Ixberex
{
    /// <summary>
    /// Base of the ad adapters that AdsMgr creates from their configs. A format an adapter does not
    /// override is never ready and never shows.
    /// </summary>
    public abstract class AbstractAdsAdapter
    {
        /// <summary>
        /// False when the adapter cannot work with this config; AdsMgr then drops it.
        /// </summary>
        public bool Init(SDKConfig config, SDKAdapterConfig adapterConfig)
        {
            return DoAdapterInit(config, adapterConfig);
        }

        protected virtual bool DoAdapterInit(SDKConfig config, SDKAdapterConfig adapterConfig)
        {
            return true;
        }

        public virtual void InitAllAdData()
        {
        }

        public virtual bool IsInterstitialAdReady(string name)
        {
            return false;
        }

        public virtual bool IsRewardedVideoAdReady(string name)
        {
            return false;
        }

        public virtual bool ShowInterstitialAd(string name)
        {
            return false;
        }

        public virtual bool ShowRewardedVideoAd(string name, string rewardID)
        {
            return false;
        }
    }
}
