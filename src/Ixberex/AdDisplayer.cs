/*
 * Picks one of two named ads to show and reports once through the callback. When neither is ready,
 * Show waits on ad load events and a timer: a successful retry cancels the timer, and the timeout
 * removes the load listener, so only one path ends the wait. Reward and close events are matched
 * against m_ShowingName.
 */
using System;

namespace Ixberex
{
    /// <summary>
    /// Shows one ad: the first ad if it is ready, otherwise the alternative, otherwise the first of
    /// the two that loads within the max wait time. The callback gets (isShow, isReward, rewardID)
    /// once: when the shown ad closes, or (false, false, rewardID) when the wait runs out.
    /// </summary>
    public class AdDisplayer
    {
        internal string firstAdName;
        internal string alternativeAdName;
        internal float maxWaitTime;
        internal string rewardID;
        internal Action<bool, bool, string> callback;

        private string m_ShowingName;
        private bool m_IsReward;
        private int m_TimerID;

        public static AdDisplayerBuilder Builder()
        {
            return new AdDisplayerBuilder(new AdDisplayer());
        }

        internal void Show()
        {
            if (TryShow())
            {
                return;
            }
            TSingleton<EventSystem>.S.Register(SDKEventID.OnAdLoadEvent, OnAdLoad);
            m_TimerID = Timer.S.Post2Really(OnWaitTimeout, maxWaitTime, 1);
        }

        private bool TryShow()
        {
            // Short-circuits, so the alternative is only tried when the first name is null or not
            // ready.
            return TryShow(firstAdName) || TryShow(alternativeAdName);
        }

        private bool TryShow(string name)
        {
            if (name == null)
            {
                return false;
            }
            AdsMgr ads = AdsMgr.S;
            // A name ready as a rewarded video is shown as one, even if it is also ready as an
            // interstitial.
            bool isRewardVideo = ads.IsRewardedVideoAdReady(name);
            if (!isRewardVideo && !ads.IsInterstitialAdReady(name))
            {
                return false;
            }
            m_ShowingName = name;
            // The listeners go on before the show call, so they are in place before the ad can
            // report back.
            TSingleton<EventSystem>.S.Register(SDKEventID.OnAdRewardEvent, OnAdReward);
            TSingleton<EventSystem>.S.Register(SDKEventID.OnAdCloseEvent, OnAdClose);
            if (isRewardVideo)
            {
                ads.ShowRewardedVideoAd(name, rewardID);
            }
            else
            {
                ads.ShowInterstitialAd(name);
            }
            return true;
        }

        private void OnAdLoad(int key, params object[] args)
        {
            // Any load event retries both names, not just the ad that loaded; on success the
            // timeout is cancelled, so the callback comes only from OnAdClose.
            if (TryShow())
            {
                TSingleton<EventSystem>.S.UnRegister(SDKEventID.OnAdLoadEvent, OnAdLoad);
                Timer.S.Cancel(m_TimerID);
            }
        }

        private void OnWaitTimeout(int count)
        {
            TSingleton<EventSystem>.S.UnRegister(SDKEventID.OnAdLoadEvent, OnAdLoad);
            callback(false, false, rewardID);
        }

        private void OnAdReward(int key, params object[] args)
        {
            // Once set, this stays true, so a reward that arrives before the close gives isReward
            // true.
            if (args[0] as string == m_ShowingName)
            {
                m_IsReward = true;
            }
        }

        private void OnAdClose(int key, params object[] args)
        {
            if (args[0] as string != m_ShowingName)
            {
                return;
            }
            TSingleton<EventSystem>.S.UnRegister(SDKEventID.OnAdRewardEvent, OnAdReward);
            TSingleton<EventSystem>.S.UnRegister(SDKEventID.OnAdCloseEvent, OnAdClose);
            callback(true, m_IsReward, rewardID);
        }
    }
}
