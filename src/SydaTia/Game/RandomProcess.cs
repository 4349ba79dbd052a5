/*
 * Achievement process that rechecks achievements after each frog event ends with the frog
 * Traveling. Each check is decided by a random roll, so achievements unlock by chance.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class RandomProcess : AbstractAchievementProcess
    {
        public int GetRandomIndex(int max)
        {
            return RandomHelper.Range(0, max);
        }

        protected override bool CheckAchievement(TDAchievement data)
        {
            // Succeeds when RandomHelper.Range(0, condition1) returns condition1 / 2, using
            // integer division. For example, a condition1 of 10 needs a roll of 5, and a
            // condition1 of 7 needs a roll of 3.
            return GetRandomIndex(data.condition1) == data.condition1 / 2;
        }

        protected override void LoadTrigger()
        {
            TSingleton<EventSystem>.S.Register(EventID.OnFrogEventOver, OnValueChange);
        }

        protected override void UnLoadTrigger()
        {
            TSingleton<EventSystem>.S.UnRegister(EventID.OnFrogEventOver, OnValueChange);
        }

        private void OnValueChange(int key, params object[] param)
        {
            FrogEvent frogEvent = DataClassHandler<FrogInfo>.data.GetLastTimeLineEvent() as FrogEvent;
            if (frogEvent == null || frogEvent.GetFrogState() != FrogState.Traveling) return;
            CheckAllAchievements();
        }
    }
}
