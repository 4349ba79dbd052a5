/*
 * Builds one handler per placement in two name-keyed dictionaries, using the config that
 * DoAdapterInit stores, so DoAdapterInit must run before InitAllAdData. The ready checks and the
 * shows look a handler up by name, and an unknown name gives false.
 */
using System.Collections.Generic;
using SydaTia.Game;

namespace Ixberex
{
    /// <summary>
    /// MoPub ads for the game's placements (Define.cs): the main interstitial and the main rewarded
    /// video. Each loads in InitAllAdData, and its handler loads the next one after it closes.
    /// </summary>
    public class MoPubAdsAdapter : AbstractAdsAdapter
    {
        private MoPubAdsConfig m_Config;
        private Dictionary<string, MoPubInterstitialHandler> m_Interstitials = new Dictionary<string, MoPubInterstitialHandler>();
        private Dictionary<string, MoPubRewardVideoHandler> m_RewardVideos = new Dictionary<string, MoPubRewardVideoHandler>();

        protected override bool DoAdapterInit(SDKConfig config, SDKAdapterConfig adapterConfig)
        {
            // Throws InvalidCastException when the adapter config is not a MoPubAdsConfig.
            m_Config = (MoPubAdsConfig)adapterConfig;
            return true;
        }

        public override void InitAllAdData()
        {
            var interstitial = new MoPubInterstitialHandler(Define.AD_MAIN_INTER, m_Config);
            // Dictionary.Add throws ArgumentException if InitAllAdData runs a second time, since
            // the key is already present.
            m_Interstitials.Add(Define.AD_MAIN_INTER, interstitial);
            interstitial.LoadAD();

            var rewardVideo = new MoPubRewardVideoHandler(Define.AD_REWARD, m_Config);
            m_RewardVideos.Add(Define.AD_REWARD, rewardVideo);
            rewardVideo.LoadAD(Define.AD_REWARD);
        }

        public override bool IsInterstitialAdReady(string name)
        {
            MoPubInterstitialHandler handler;
            return m_Interstitials.TryGetValue(name, out handler) && handler.isAdReady;
        }

        public override bool IsRewardedVideoAdReady(string name)
        {
            MoPubRewardVideoHandler handler;
            return m_RewardVideos.TryGetValue(name, out handler) && handler.isAdReady;
        }

        public override bool ShowInterstitialAd(string name)
        {
            // The && stops at a not-ready or unknown name, so the indexer is reached only for a
            // present key and never throws KeyNotFoundException.
            return IsInterstitialAdReady(name) && m_Interstitials[name].ShowAD();
        }

        public override bool ShowRewardedVideoAd(string name, string rewardID)
        {
            // rewardID goes only to the handler's ShowAD.
            return IsRewardedVideoAdReady(name) && m_RewardVideos[name].ShowAD(rewardID);
        }
    }
}
