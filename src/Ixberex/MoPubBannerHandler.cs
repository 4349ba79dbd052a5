/*
 * Drives one MoPub banner through a state field inherited from the base handler. LoadAD marks the
 * state Loading, asks MoPub to create the banner at the mapped position and shows it.
 * MoPubManager's static load, fail and click events then move the state on and update counters.
 * These callbacks are not filtered by ad unit, so every banner callback reaches every instance.
 */
using UnityEngine;


namespace Ixberex
{
    public class MoPubBannerHandler : MoPubAdHander
    {
        public MoPubBannerHandler(string adName, MoPubAdsConfig config)
            : base(adName,config)
        {
            MoPubManager.onAdLoadedEvent += HandleOnAdLoaded;
            MoPubManager.onAdFailedEvent += HandleOnAdFailedToLoad;
            MoPubManager.onAdClickedEvent += HandleOnAdOpened;
        }

        public bool isActivity
        {
            get { return true; }
        }

        public bool isAdReady
        {
            get
            {
                // Relies on the enum's declaration order: any AdState declared after Loading
                // counts as ready, and the states up to and including Loading do not.
                return m_AdState > AdState.Loading;
            }
        }

        private void HandleOnAdOpened(string adUnit)
        {
            TSingleton<AdAnalysisMgr>.S.bannerClickCount++;
        }

        private void HandleOnAdFailedToLoad(string adUnit)
        {
            // Only a pending load is reset to NONE, which lets the Loading guard in LoadAD accept
            // the next request; a failure in any other state leaves the state untouched.
            if (m_AdState == AdState.Loading)
            {
                m_AdState = AdState.NONE;
            }
        }

        private void HandleOnAdLoaded(float height)
        {
            // The state moves to Showing only from Loading, but the load count and OnAdLoadEvent
            // below are sent for every banner load callback, whatever the state.
            if (m_AdState == AdState.Loading)
            {
                m_AdState = AdState.Showing;
            }
            TSingleton<AdAnalysisMgr>.S.bannerLoadCount++;
            TSingleton<EventSystem>.S.Send<SDKEventID>(SDKEventID.OnAdLoadEvent, m_ADName );
        }

        public void LoadAD(AdSize size, AdPosition position, int x = 0, int y = 0)
        {
            if (string.IsNullOrEmpty(m_AdUnitID))
            {
                return;
            }
            // Prevents a second createBanner while one request is pending; Loading is cleared by
            // the load or fail handler or by DestroyAD.
            if (m_AdState == AdState.Loading)
            {
                return;
            }
            m_AdState = AdState.Loading;

			switch (position)
			{
			case AdPosition.Top: MoPub.createBanner(m_AdUnitID, MoPubAdPosition.TopCenter);
				break;
			case AdPosition.Bottom: MoPub.createBanner(m_AdUnitID, MoPubAdPosition.BottomCenter);
				break;
			case AdPosition.TopLeft: MoPub.createBanner(m_AdUnitID, MoPubAdPosition.TopLeft);
				break;
			case AdPosition.TopRight: MoPub.createBanner(m_AdUnitID, MoPubAdPosition.TopRight);
				break;
			case AdPosition.BottomLeft: MoPub.createBanner(m_AdUnitID, MoPubAdPosition.BottomLeft);
				break;
			case AdPosition.BottomRight: MoPub.createBanner(m_AdUnitID, MoPubAdPosition.BottomRight);
				break;
			case AdPosition.Center: MoPub.createBanner(m_AdUnitID, MoPubAdPosition.Centered);
				break;
			// MoPub has no custom position: no banner is created, so nothing is loading or shown.
			case AdPosition.CustomDefine:
				m_AdState = AdState.NONE;
				return;
			default:
				break;
			}

            // Makes the banner visible right away; for example, AdPosition.Bottom creates a
            // BottomCenter banner and then shows it.
            ShowAD();
        }

        public bool ShowAD()
        {
            MoPub.showBanner(m_AdUnitID, true);
            return true;
        }

        public bool HideAD()
        {
            MoPub.showBanner(m_AdUnitID, false);
            return true;
        }

        public bool DestroyAD()
        {
            // Resetting to NONE after destroying lets a later LoadAD pass its Loading guard and
            // create a new banner.
            MoPub.destroyBanner(m_AdUnitID);
            m_AdState = AdState.NONE;
            return true;
        }
    }
}
