using System;
using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// Front of the ad adapters. An ad is shown by the first adapter that has it ready.
    /// </summary>
    public class AdsMgr : TSingleton<AdsMgr>
    {
        /// <summary>
        /// One config per ad network; each names its adapter class.
        /// </summary>
        private SDKAdapterConfig[] m_AdapterConfigs = { new MoPubAdsConfig { isEnable = true } };
        private List<AbstractAdsAdapter> m_Adapters = new List<AbstractAdsAdapter>();

        /// <summary>
        /// Creates the adapter of each enabled config; one whose init fails is left out.
        /// </summary>
        public void Init()
        {
            foreach (var config in m_AdapterConfigs)
            {
                if (!config.isEnable)
                {
                    continue;
                }
                var adapter = (AbstractAdsAdapter)Activator.CreateInstance(Type.GetType(config.adapterClassName));
                if (adapter.Init(SDKConfig.S, config))
                {
                    m_Adapters.Add(adapter);
                }
            }
            Log.i("Init[AdsMgr]");
        }

        public void InitAllAdData()
        {
            m_Adapters.ForEach(a => a.InitAllAdData());
        }

        public bool IsInterstitialAdReady(string name)
        {
            return m_Adapters.Exists(a => a.IsInterstitialAdReady(name));
        }

        public bool IsRewardedVideoAdReady(string name)
        {
            return m_Adapters.Exists(a => a.IsRewardedVideoAdReady(name));
        }

        public bool ShowInterstitialAd(string name)
        {
            var adapter = m_Adapters.Find(a => a.IsInterstitialAdReady(name));
            return adapter != null && adapter.ShowInterstitialAd(name);
        }

        public bool ShowRewardedVideoAd(string name, string rewardID)
        {
            var adapter = m_Adapters.Find(a => a.IsRewardedVideoAdReady(name));
            return adapter != null && adapter.ShowRewardedVideoAd(name, rewardID);
        }
    }
}
