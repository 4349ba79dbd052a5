/*
 * Achievement process for the longest journey distance. It listens for the longest-distance change
 * event, and when the distance exceeds the last value seen it rechecks all achievements. Each
 * achievement is met once the distance reaches its condition1. LoadTrigger and UnLoadTrigger pair
 * the subscription.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class LongTripProcess : AbstractAchievementProcess
    {
        int m_LastValue = 0;

        public int longestTrip
        { 
            get {
                // Read live from journey data on every access, so checks compare the current
                // distance rather than m_LastValue.
                return DataClassHandler<JournayInfo>.data.GetLongestDistance();
            }
        }


        protected override bool CheckAchievement(TDAchievement data)
        {
            return longestTrip >= data.condition1;
        }

        protected override void LoadTrigger()
        {
            TSingleton<EventSystem>.S.Register(EventID.OnLongestDistanceChange, OnValueChange);
        }

        protected override void UnLoadTrigger()
        {
            TSingleton<EventSystem>.S.UnRegister(EventID.OnLongestDistanceChange, OnValueChange);
        }
        private void OnValueChange(int key, params object[] param)
        {
            // Re-checks only on a strictly longer distance. m_LastValue starts at 0, so a distance
            // of 0 or below never triggers a check.
            int temp = longestTrip;
            if (temp <= m_LastValue) return;
            m_LastValue = temp;
            CheckAllAchievements();
        }
    }
}
