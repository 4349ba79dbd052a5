/*
 * Completes a tier when a finished frog event began at night and the event's state equals the
 * tier's condition2.
 */
using UnityEngine;
using System;
using com.tencent.pandora;
using Ixberex;

namespace SydaTia.Game
{
	public class CurrentTimeDoProcess :
		AbstractAchievementProcess
	{
		private FrogEvent frogEvent;

		protected override bool CheckAchievement (TDAchievement data)
		{
			if(frogEvent == null)
			{
				return false;
			}
			return data.condition2 == (int)frogEvent.GetFrogState();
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
			frogEvent = Frog.data.GetLastTimeLineEvent() as FrogEvent;
			if(frogEvent == null)
			{
				return;
			}

			if(CheckIsEvening(frogEvent.GetBeginTime()))
			{
				CheckAllAchievements();
			}
		}

		private bool CheckIsEvening(long timeTicks)
		{
			int hour = new DateTime(timeTicks).Hour;
			// The hour is read straight from the ticks. For example, 23:15 gives 23 and passes,
			// while 07:00 gives 7 and fails, so the window is 20:00 through 06:59.
			return hour >= 20 || hour <= 6;
		}
	}
}
