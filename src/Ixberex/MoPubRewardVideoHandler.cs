using MoPubInternal.ThirdParty.MiniJSON;
using UnityEngine;

namespace Ixberex
{
    public class MoPubRewardVideoHandler : MoPubAdHander
    {
        public MoPubRewardVideoHandler(string adName, MoPubAdsConfig config) : base(
            adName, config)
        {
#if UNITY_ANDROID
            MoPubManager.onRewardedVideoLoadedEvent += HandleOnAdLoaded;
            MoPubManager.onRewardedVideoFailedEvent += HandleOnAdFailedToLoad;
            MoPubManager.onRewardedVideoClickedEvent += HandleOnClicked;
            MoPubManager.onRewardedVideoClosedEvent += HandleOnAdClosed;
            MoPubManager.onRewardedVideoLeavingApplicationEvent += HandleOnAdLeftApplication;
            MoPubManager.onRewardedVideoReceivedRewardEvent += HandleOnAdRewarded;
            MoPubManager.onRewardedVideoShownEvent += HandleOnAdOpened;
#endif
        }

        private string m_RewardID = null;
        private bool m_IsLoaded = false;

        public bool isAdReady
        {
            get { return m_IsLoaded; }
        }

        public void LoadAD(string name)
        {
            if (this.isAdReady) return;
            if (m_AdState == AdState.Loading) return;

            InitAdUnitID(name);
            if (string.IsNullOrEmpty(m_AdUnitID)) return;

            m_AdState = AdState.Loading;
#if UNITY_ANDROID
            MoPub.requestRewardedVideo(m_AdUnitID);
#endif
            Log.i("MoPubRewardVideoHandler is Loading" + m_AdUnitID);
        }

        public bool ShowAD(string rewardID)
        {
            if (!isAdReady) return false;
            m_RewardID = rewardID;
#if UNITY_ANDROID
            MoPub.showRewardedVideo(m_AdUnitID);
#endif
            m_IsLoaded = false;
            return true;
        }

        #region Private Methods

        // Rewarded video events reach every handler; each takes only its own ad unit's.
        void HandleOnAdRewarded(MoPubManager.RewardedVideoData obj)
        {
            if (this.m_AdUnitID != obj.adUnitId) return;
            TSingleton<AdAnalysisMgr>.S.rewardVideoSuccessCount++;
            TSingleton<EventSystem>.S.Send(SDKEventID.OnAdRewardEvent, m_ADName, m_RewardID);
        }

        void HandleOnAdLeftApplication(string obj)
        {
        }

        void HandleOnAdOpened(string obj)
        {
            if (this.m_AdUnitID != obj) return;
            m_AdState = AdState.Showing;
        }

        void HandleOnAdClosed(string obj)
        {
            if (this.m_AdUnitID != obj) return;
            m_AdState = AdState.NONE;
            TSingleton<EventSystem>.S.Send(SDKEventID.OnAdCloseEvent, m_ADName);
            m_IsLoaded = false;

            LoadAD(m_ADName);
        }

        void HandleOnClicked(string adUnit)
        {
            if (this.m_AdUnitID == adUnit)
            {
                m_AdState = AdState.Showing;
            }
        }

        void HandleOnAdFailedToLoad(string adUnit)
        {
            if (this.m_AdUnitID == adUnit)
            {
                m_IsLoaded = false;
                m_AdState = AdState.NONE;
                TSingleton<EventSystem>.S.Send(SDKEventID.OnAdFailedLoadEvent, m_ADName);
                Log.i("HandleOnAdFailedToLoad is Loading" + m_AdUnitID);
            }
        }

        void HandleOnAdLoaded(string adUnit)
        {
            if (this.m_AdUnitID == adUnit)
            {
                m_IsLoaded = true;
                m_AdState = AdState.Loaded;
                TSingleton<AdAnalysisMgr>.S.rewardVideoLoadCount++;
                TSingleton<EventSystem>.S.Send(SDKEventID.OnAdLoadEvent, m_ADName);
                Log.i("HandleOnAdLoaded is Loading" + m_AdUnitID);
            }
        }

        #endregion
    }
}
