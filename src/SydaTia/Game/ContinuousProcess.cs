/*
 * Measures how long the frog has stayed in the one state chosen by the subclass's GetFrogState. It
 * completes tiers once that unbroken run reaches their condition1 value.
 */
using UnityEngine;
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
	public class ContinuousProcess :
		AbstractAchievementProcess
	{
		private long m_Duration;

		protected virtual FrogState GetFrogState()
		{
			return FrogState.None;
		}
	
		protected override bool CheckAchievement (TDAchievement data)
		{
			// condition1 is in seconds and is scaled to ticks; for example, 3600 needs
			// 36,000,000,000 ticks, which is one hour.
			return m_Duration >= data.condition1 * System.TimeSpan.TicksPerSecond;
		}

		protected override void LoadTrigger ()
		{
			TSingleton<EventSystem>.S.Register(EventID.OnFrogEventOver, OnValueChange);
		}

		protected override void UnLoadTrigger ()
		{
			TSingleton<EventSystem>.S.UnRegister(EventID.OnFrogEventOver, OnValueChange);
		}

		private void OnValueChange(int key, params object[] param)
		{
			FrogEvent frogEvent = Frog.data.GetLastTimeLineEvent() as FrogEvent;

			if(frogEvent == null || frogEvent.GetFrogState() != GetFrogState())
			{
				return;
			}

			List<FrogEvent> frogEvents = Frog.data.GetTimeEventList();

			m_Duration = 0;
			if(frogEvents.Count == 0)
			{
				return;
			}

			for (int i = frogEvents.Count - 1; i >= 0; --i)
			{
				if(frogEvents[i].GetFrogState() != GetFrogState())
				{
					// The duration runs from the end of the latest event in a different state to
					// the end of the last event. If every event shares the state, none differs and
					// the duration stays 0.
					m_Duration = frogEvents[frogEvents.Count - 1].GetEndTime() - frogEvents[i].GetEndTime();
					break;
				}
			}

			CheckAllAchievements();
		}
	}
}
