/*
 * Achievement process that counts how many of the most recent sceneries in a row have a humanity
 * value of at least 50. After each frog event ends with the frog Traveling, it rebuilds that
 * streak from the newest scenery backward and rechecks achievements against condition1. The count
 * lives only in memory and is rebuilt from scratch on every event.
 */
using UnityEngine;
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    public class HumanismProcess : AbstractAchievementProcess
    {
        int m_Count = 0;

        public int continueHumanism
        {
            get
            {
                return m_Count;
            }
        }

        protected override bool CheckAchievement(TDAchievement data)
        {
            return continueHumanism >= data.condition1;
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
            List<SceneryInfo> sceneries = DataClassHandler<JournayInfo>.data.GetLastScenery();

            // Assumes GetLastScenery returns at least one entry, since an empty list throws here.
            // If the newest scenery is below 50, the streak is broken: m_Count is 0 and no
            // achievement is checked.
            m_Count = 0;
            if (TDSceneryTable.GetData(sceneries[sceneries.Count - 1].GetSceneryID()).humanity < 50)
                return;

            // Walks from newest to oldest and stops at the first scenery under 50. For example,
            // humanity values of 30, 60 and 80 from oldest to newest give a count of 2.
            for (int index = sceneries.Count - 1; index >= 0; index--)
            {
                if (TDSceneryTable.GetData(sceneries[index].GetSceneryID()).humanity < 50) break;
                m_Count++;
            }

            CheckAllAchievements();
        }
    }
}
