/*
 * Runs one achievement type's chain of tiered achievements. SetData loads the tiers, StartTrack
 * subscribes to game events through the LoadTrigger override, and subclasses call
 * CheckAllAchievements when those events fire. Each tier that passes is marked COMPLATE,
 * announced, and rewarded straight away to FINISH. Once no tier is left below COMPLATE, the
 * subclass unsubscribes through UnLoadTrigger. State comparisons rely on the enum placing the
 * states below COMPLATE first, then COMPLATE, then FINISH.
 */
using UnityEngine;
using System.Collections.Generic;
using Ixberex;
using System;

namespace SydaTia.Game
{
    public class AbstractAchievementProcess: IAchievementProcess
    {

		protected TDAchievementType m_Data;
		protected List<TDAchievement> m_Achievements;

        public int achievementTypeID
        {
            get{ return m_Data.id;}
        }

        /// <summary>
        /// Must run before StartTrack or any check, because every other method reads
        /// m_Achievements.
        /// </summary>
        public void SetData(TDAchievementType data)
        {
            m_Data = data;
            m_Achievements = m_Data.GetAchievements ();
        }

       
        public void StartTrack()
        {
            // Subscribes only while some tier still needs progress, so a type whose tiers are all
            // complete never listens.
            if (!CheckNeedTrigger())
            {
                return;
            }
            LoadTrigger();
        }


        public void GetAchievementReward(TDAchievement data)
        {
            // Only COMPLATE tiers are rewarded. If the reward call throws, the state assignment is
            // skipped and the tier stays COMPLATE.
            if (data.state != AchievementState.COMPLATE) {
                Log.w ("Archevement can not get reward.");
                return;
            }
            try {
                TSingleton<AchievementModule>.S.ProcessAchievementReward (data);
                data.state = AchievementState.FINISH;
                TSingleton<EventSystem>.S.Send (EngineEventID.OnAchievementFinish, data);
            } catch (Exception e) {
                Log.e (e);
            }         
        }

		public TDAchievement GetFirstActiveAchievement()
		{

			// Returns the first tier below FINISH; for example, states [FINISH, COMPLATE,
			// TRACKING] give the second. When every tier is FINISH the last one is returned, so
			// the list must not be empty.
			for (int i = 0; i < m_Achievements.Count; ++i) {
				if (m_Achievements [i].state < AchievementState.FINISH) {
					return m_Achievements [i];
				}
			}
			return m_Achievements [m_Achievements.Count - 1];
		}

        public bool CheckHasFinishAbleAchievement()
        {
			TDAchievement tdAchieve = GetFirstActiveAchievement ();
			// True only when the earliest unfinished tier is waiting for its reward.
			return tdAchieve.state == AchievementState.COMPLATE;
        }


        /// <summary>
        /// Tracking is needed while any achievement is not yet complete (below COMPLATE).
        /// </summary>
        protected bool CheckNeedTrigger()
        {
            if (null == m_Achievements || m_Achievements.Count == 0)
            {
                return false;
            }

            for (int i = 0; i < m_Achievements.Count; ++i)
            {
                if (m_Achievements[i].state < AchievementState.COMPLATE)
                {
                    return true;
                }
            }
            return false;
        }
              

        protected void CheckAllAchievements()
        {           
            bool needUnLoadTrigger = false;
            try
            {
                for (int i = 0; i < m_Achievements.Count; ++i)
                {
                    // Only TRACKING tiers are tested, and a failing one stops the loop, so a later
                    // tier is never checked before the earlier tracked ones pass.
                    if (m_Achievements[i].state != AchievementState.TRACKING)
                    {
                        continue;
                    }
                    if (CheckAchievement(m_Achievements[i]))
                    {
                        m_Achievements[i].state = AchievementState.COMPLATE;

                        TSingleton<EventSystem>.S.Send(EngineEventID.OnAchievementComplate, m_Achievements[i]);
                        GetAchievementReward(m_Achievements[i]);

                        needUnLoadTrigger = true;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Log.e(e);
            }

            // Unsubscribes only after a pass that completed something, and only when nothing is
            // left below COMPLATE.
            if (needUnLoadTrigger && !CheckNeedTrigger())
            {
                UnLoadTrigger();
            }
        }
             
        protected virtual bool CheckAchievement(TDAchievement data)
        {
            return false;
        }

        protected virtual void LoadTrigger()
        {

        }
        protected virtual void UnLoadTrigger()
        {

        }
    }
}
