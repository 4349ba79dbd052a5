/*
 * Achievement process for the highest gold earned on a trip back. The change event carries the
 * amount as its first argument. Only an amount above the last one seen is stored and checked
 * against each achievement's condition1.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class TravelBackEarnGoldProcess : AbstractAchievementProcess
    {
        int m_LastValue = 0;
        int m_EarnGoldCount = 0;

        public int highestBackMoney
        {
            get
            {
                return m_EarnGoldCount;
            }
        }

        protected override bool CheckAchievement(TDAchievement data)
        {
            return highestBackMoney >= data.condition1;
        }

        protected override void LoadTrigger()
        {
            TSingleton<EventSystem>.S.Register(EventID.OnBackEarnGoldChange, OnValueChange);
        }

        protected override void UnLoadTrigger()
        {
            TSingleton<EventSystem>.S.UnRegister(EventID.OnBackEarnGoldChange, OnValueChange);
        }
        private void OnValueChange(int key, params object[] param)
        {
            if (param == null) return;
            // The first argument must be a boxed int; an empty array or another type throws. For
            // example, starting from 0, amounts of 40 then 30 store 40 and skip 30.
            int temp = (int)param[0];
            if (temp <= m_LastValue) return;
            m_LastValue = temp;
            m_EarnGoldCount = temp;
            CheckAllAchievements();
        }
    }
}
