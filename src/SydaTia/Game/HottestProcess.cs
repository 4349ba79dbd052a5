/*
 * Achievement process for the hottest temperature recorded on journeys. It listens for the
 * hottest-temperature change event, and when the value rises above the last one seen it rechecks
 * all achievements. Each achievement is met once the temperature reaches its condition1.
 * LoadTrigger and UnLoadTrigger pair the subscription.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class HottestProcess : AbstractAchievementProcess
    {
        int m_LastValue = 0;


        public int hottestTrip
        {
            get
            {
                // Read live from journey data on each access, so checks use the current record
                // rather than m_LastValue.
                return DataClassHandler<JournayInfo>.data.GetHottestTemperature();
            }
        }


        protected override bool CheckAchievement(TDAchievement data)
        {
            return hottestTrip >= data.condition1;
        }

        protected override void LoadTrigger()
        {
            TSingleton<EventSystem>.S.Register(EventID.OnHottestTemChange, OnValueChange);
        }

        protected override void UnLoadTrigger()
        {
            TSingleton<EventSystem>.S.UnRegister(EventID.OnHottestTemChange, OnValueChange);
        }
        private void OnValueChange(int key, params object[] param)
        {
            // Re-checks only on a strictly higher reading. m_LastValue starts at 0, so a record of
            // 0 or below never triggers a check.
            int temp = hottestTrip;
            if (temp <= m_LastValue) return;
            m_LastValue = temp;
            CheckAllAchievements();
        }
    }
}
