using UnityEngine;
using com.tencent.pandora;
using Ixberex;

namespace SydaTia.Game
{
	public class ExtremeColdZoneProcess :
		AbstractAchievementProcess
	{
		private int m_LastValue;

		public int coldestTrip
		{
			get
			{
				return JournayMgr.data.GetColdestTemperature();
			}
		}

		protected override bool CheckAchievement (TDAchievement data)
		{
			return coldestTrip <= data.condition1;
		}

		protected override void LoadTrigger ()
		{
			TSingleton<EventSystem>.S.Register(EventID.OnColdestTemChange, OnValueChange);
		}

		protected override void UnLoadTrigger ()
		{
			TSingleton<EventSystem>.S.UnRegister(EventID.OnColdestTemChange, OnValueChange);
		}

		/// <summary>
		/// Checks only when the coldest record drops below the last value seen. m_LastValue starts
		/// at 0, so temperatures of 0 or above never trigger a check.
		/// </summary>
		private void OnValueChange(int key, params object[] param)
		{
			int currentValue = coldestTrip;

			if(currentValue >= m_LastValue)
			{
				return;
			}

			m_LastValue = currentValue;
			CheckAllAchievements();
		}
	}
}
