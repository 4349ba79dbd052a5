/*
 * Runs a free gift on a 120-second cooldown, counted in the seconds that
 * Helper.GetCurrentTimeSecond returns and kept as a string in PlayerPrefs. Awake loads the next
 * free time. TryGetGift grants the gift free when the cooldown is over. Otherwise it grants the
 * gift through a ready rewarded video, or asks AdDisplayer to show one. Every grant restarts the
 * cooldown and opens the congrats panel.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class GiftModule : AbstractModule
    {
        private const string KEY_NEXT_FREE_TIME = "next_free_gift";
        private const int FREE_TIME = 120;

        protected long m_NextFreeTime = 0;

        protected override void OnComAwake()
        {
            long nextFreeTime = -1;
            // A missing key yields -1, which makes the gift free right away. A stored string that
            // is not a number makes long.Parse throw.
            nextFreeTime = long.Parse(PlayerPrefs.GetString(KEY_NEXT_FREE_TIME, "-1"));            
            if (nextFreeTime < 0)
                nextFreeTime = Helper.GetCurrentTimeSecond();
            m_NextFreeTime = nextFreeTime;
        }
        public bool isTime2FreeGift
        {
            get { return nextFreeLeftSecond <= 0L;}
        }

        public long nextFreeTime
        {
            get { return m_NextFreeTime; }
        }

        public long nextFreeLeftSecond
        {
            get
            {
                long now = Helper.GetCurrentTimeSecond();
                // Clamps the result to 0 once the time has passed. For example, with a next time
                // of 1000, a current time of 1030 gives 0 and a current time of 990 gives 10.
                if (now > m_NextFreeTime) return 0;

                return m_NextFreeTime - now;
            }

        }


        public void TryGetGift()
        {
            if (isTime2FreeGift)
            {
                SendGift(false);
            }
            else if (TSingleton<AdsMgr>.S.IsRewardedVideoAdReady("MainRewardVideo"))
            {
                // When an ad is already ready, the gift is sent at once, with showAd true handed
                // to the congrats panel.
                SendGift(true);
            }
            else
            {
                AdDisplayer.Builder()
                   .SetFirstADName("MainRewardVideo")
                   .SetMaxWaitTime(5.0f)
                   .SetRewardID(string.Empty)
                   .SetOnAdShowResultCallback(OnAdFinishedEvent)
                   .Show();
            }
        }

        /// <summary>
        /// Only the reward flag matters: an ad that was shown but gave no reward shows the message
        /// and grants nothing.
        /// </summary>
        private void OnAdFinishedEvent(bool isShow, bool isReward, string reward)
        {
            if (!isReward)
            {
                TSingleton<FloatMessage>.S.ShowMsg("Sorry, Ads not ready.");
                return;
            }
            SendGift(false);
        }

        private void SendGift(bool showAd)
        {
            m_NextFreeTime = Helper.GetCurrentTimeSecond() + FREE_TIME;
            PlayerPrefs.SetString(KEY_NEXT_FREE_TIME, m_NextFreeTime + "");
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.GiftCongratsPanel, showAd);
        }
    }
}
