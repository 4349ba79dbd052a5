/*
 * Achievement process for the highest mountain in journey data. It rechecks all achievements when
 * the mountain-change event brings a value above the last one seen. Each achievement is met once
 * the value reaches its condition1. LoadTrigger and UnLoadTrigger pair the subscription.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class MountainProcess : AbstractAchievementProcess
    {
        int m_LastValue = 0;
        public int highestMountain
        {
            get
            {
                // Fetched from journey data on each read; m_LastValue only decides when the check
                // runs.
                return DataClassHandler<JournayInfo>.data.GetHighestMountain();
            }
        }


        protected override bool CheckAchievement(TDAchievement data)
        {
            return highestMountain >= data.condition1;
        }

        protected override void LoadTrigger()
        {
            TSingleton<EventSystem>.S.Register(EventID.OnMountainChange, OnValueChange);
        }

        protected override void UnLoadTrigger()
        {
            TSingleton<EventSystem>.S.UnRegister(EventID.OnMountainChange, OnValueChange);
        }
        private void OnValueChange(int key, params object[] param)
        {
            // Re-checks only on a strictly higher value. m_LastValue starts at 0, so a value of 0
            // or below never triggers a check.
            int temp = highestMountain;
            if (temp <= m_LastValue) return;
            m_LastValue = temp;
            CheckAllAchievements();
        }
    }
}
