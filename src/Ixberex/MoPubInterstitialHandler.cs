/*
 * Manages one MoPub interstitial per ad unit, tracking readiness in its own m_IsLoaded flag
 * alongside the inherited state. LoadAD requests an ad, and MoPubManager's static events, filtered
 * by ad unit, mark it loaded, failed, clicked or dismissed while forwarding analytics counts and
 * SDK events. ShowAD uses up the loaded ad, and dismissal clears the state and immediately
 * requests the next one.
 */
using UnityEngine;


namespace Ixberex
{
    public class MoPubInterstitialHandler : MoPubAdHander
    {
        /// <summary>
        /// Set only by the loaded callback and cleared by showing, clicking, failing or dismissal;
        /// it alone decides isAdReady.
        /// </summary>
        private bool m_IsLoaded = false;
        public MoPubInterstitialHandler(string name, MoPubAdsConfig config)
            : base(name,config)
        {
            MoPubManager.onInterstitialLoadedEvent += HandleOnAdLoaded;
            MoPubManager.onInterstitialFailedEvent += HandleOnAdFailedToLoad;
            MoPubManager.onInterstitialClickedEvent += HandleOnClicked;
            MoPubManager.onInterstitialDismissedEvent += HandleOnDismissed;
        }


        public bool isAdReady
        {
            get
            {
                return m_IsLoaded;
            }
        }

        public void LoadAD()
        {
            if (string.IsNullOrEmpty(m_AdUnitID))
            {
                return;
            }
            if (isAdReady)  //已经
            {
                return;
            }
            // Together with the check above, this keeps one request outstanding, because Loading
            // is replaced only by the load, fail, click or dismiss callbacks.
            if (m_AdState == AdState.Loading)
            {
                return;
            }
            m_AdState = AdState.Loading;

            MoPub.requestInterstitialAd(m_AdUnitID, string.Empty);
        }

        public bool ShowAD()
        {
            if (isAdReady)
            {
                // 播放正式的 插屏广告

                 MoPub.showInterstitialAd(m_AdUnitID);
                // Clearing the flag at once stops a second ShowAD from replaying the same ad
                // before the dismiss callback arrives.
                m_IsLoaded = false;
                return true;
            }
            else
            {
                return false;
            }
        }


        private void HandleOnDismissed(string adUnit)
        {
            // Each callback checks the ad unit because every instance is subscribed to the same
            // static events.
            if (m_AdUnitID == adUnit)
            {
                m_AdState = AdState.NONE;
                TSingleton<EventSystem>.S.Send<SDKEventID>(SDKEventID.OnAdCloseEvent, m_ADName);
                m_IsLoaded = false;
                // The next request starts straight away; with the state already NONE and the flag
                // cleared, LoadAD passes its guards unless the unit ID is empty.
                LoadAD();
            }
        }

        private void HandleOnClicked(string adUnit)
        {
            if (m_AdUnitID == adUnit)
            {
                TSingleton<AdAnalysisMgr>.S.interstitialClickCount++;
                // A click marks the ad as on screen, and clearing m_IsLoaded keeps isAdReady false
                // until a new load arrives.
                m_AdState = AdState.Showing;
                m_IsLoaded = false;
            }
        }

        private void HandleOnAdFailedToLoad(string adUnit)
        {
            if (m_AdUnitID == adUnit)
            {
                // Resetting to NONE lets a later LoadAD try again; no automatic retry is made
                // here.
                m_AdState = AdState.NONE;
                TSingleton<EventSystem>.S.Send<SDKEventID>(SDKEventID.OnAdFailedLoadEvent, m_ADName);
                m_IsLoaded = false;
            }
        }

        private void HandleOnAdLoaded(string adUnit)
        {
            if (m_AdUnitID == adUnit)
            {
                m_IsLoaded = true;

                m_AdState = AdState.Loaded;
                TSingleton<AdAnalysisMgr>.S.interstitialLoadCount++;
                TSingleton<EventSystem>.S.Send<SDKEventID>(SDKEventID.OnAdLoadEvent, m_ADName);
            }
        }
    }
}
