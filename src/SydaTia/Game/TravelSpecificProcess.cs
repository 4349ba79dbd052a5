/*
 * Achievement process run when the frog travels back. If the event's first argument matches the
 * first achievement's condition1, each achievement is checked against the state of the last frog
 * event, read as an int, and then passes only on a random roll.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class TravelSpecificProcess : AbstractAchievementProcess
    {
        public int GetRandomIndex(int max)
        {
            return RandomHelper.Range(0, max);
        }

        protected override bool CheckAchievement(TDAchievement data)
        {
            FrogEvent frogEvent = DataClassHandler<FrogInfo>.data.GetLastTimeLineEvent() as FrogEvent;
            if (frogEvent == null || (int)frogEvent.GetFrogState() != data.condition1) return false;
            // condition1 holds the required state, and condition2 sets the roll, which must equal
            // condition2 / 2.
            return GetRandomIndex(data.condition2) == data.condition2 / 2;
        }

        protected override void LoadTrigger()
        {
            TSingleton<EventSystem>.S.Register(EventID.OnTravelBack, OnValueChange);
        }

        protected override void UnLoadTrigger()
        {
            TSingleton<EventSystem>.S.UnRegister(EventID.OnTravelBack, OnValueChange);
        }

        private void OnValueChange(int key, params object[] param)
        {
            if (param == null) return;
            // Only the first entry of m_Achievements is compared, so the list must have at least
            // one entry.
            if (m_Achievements[0].condition1 != (int)param[0] ) return;
            CheckAllAchievements();
        }
    }
}
