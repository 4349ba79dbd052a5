/*
 * Owns one achievement process per row of the achievement type table. On singleton init it
 * registers a creator for each process class under its type name, then creates a process for each
 * row from the row's process name and hands that process the row. StartTrack and
 * CheckHasFinishAbleAchievement fan out over every created process. Init hooks the completion
 * event so the unlock panel is shown and the achievement's title is granted.
 */
using Ixberex;
using System;
using System.Reflection;
using UnityEngine;

namespace SydaTia.Game
{
	public class AchievementModule: TSingleton<AchievementModule>
	{
		protected AbstractAchievementProcess[] m_ProcessList;

		public void Init()
		{
			TSingleton<EventSystem>.S.Register (EngineEventID.OnAchievementComplate, OnAchievementComplete);
		}

		public override void OnSingletonInit ()
		{
			// Creators must be registered before loading, or every Create lookup misses.
			InitProcessFactory();
			LoadAchievementProcess ();
		}

		public AbstractAchievementProcess GetProcessByType(int id)
		{
			if (null == m_ProcessList) {
				return null;
			}
			// Scans from the end, so if two rows share an id the later row's process is returned.
			// Returns null when nothing matches or before loading.
			for (int i = m_ProcessList.Length - 1; i >= 0; -- i) {
				if (null != m_ProcessList [i] && m_ProcessList [i].achievementTypeID == id) {
					return m_ProcessList [i];
				}
			}
			return null;
		}


		public void StartTrack()
		{
			// Expects OnSingletonInit to have filled m_ProcessList.
			for (int i = 0; i < m_ProcessList.Length; ++i) {
				if (null != m_ProcessList [i]) {
					m_ProcessList [i].StartTrack ();
				}
			}
		}

		/// <summary>
		/// Slots left null by a failed create are skipped.
		/// </summary>
		public bool CheckHasFinishAbleAchievement()
		{
			for (int i = 0; i < m_ProcessList.Length; ++i)
			{
				if (null != m_ProcessList [i] && m_ProcessList [i].CheckHasFinishAbleAchievement ()) {
					return true;
				}
			}
			return false;
		}

		public void ProcessAchievementReward(TDAchievement data)
		{
		}


		protected void InitProcessFactory()
		{
			RegisterProcess (typeof(ContinuousEatProcess));
			RegisterProcess (typeof(ContinuousHandWorkProcess));
			RegisterProcess (typeof(ContinuousReadProcess));
			RegisterProcess (typeof(ContinuousSleepProcess));
			RegisterProcess (typeof(ContinuousWriteProcess));
			RegisterProcess (typeof(ExtremeColdZoneProcess));
			RegisterProcess (typeof(HottestProcess));
			RegisterProcess (typeof(HumanismProcess));
			RegisterProcess (typeof(IslandTravelerProcess));
			RegisterProcess (typeof(LongTripProcess));
			RegisterProcess (typeof(MountainProcess));
			RegisterProcess (typeof(TravelBackEarnGoldProcess));
			RegisterProcess (typeof(RandomProcess));
			RegisterProcess (typeof(TravelSpecificProcess));
			RegisterProcess (typeof(CurrentTimeDoProcess));
		}

		protected void LoadAchievementProcess()
		{
			int achievementTypeCount = TDAchievementTypeTable.count;
			m_ProcessList = new AbstractAchievementProcess[achievementTypeCount];
			for (int i = 0; i < achievementTypeCount; ++i) {
				// The row's process string must equal a registered class name, such as
				// "ContinuousEatProcess". A miss leaves the slot null and logs a warning.
				AbstractAchievementProcess process = TSingleton<AchievementProcessFactory>.S.Create (TDAchievementTypeTable.dataList[i].process);
				if (null == process) {
					Log.w ("Not Find Achievement Process:" + TDAchievementTypeTable.dataList[i].process);
					continue;
				}
				m_ProcessList [i] = process;
				process.SetData (TDAchievementTypeTable.dataList [i]);
			}
		}

		public void RegisterProcess(Type type)
		{
			Type[] paramType = new Type[0];
			// GetConstructor with an empty type array finds a public parameterless constructor.
			// Classes without one are skipped with no warning.
			ConstructorInfo ct = type.GetConstructor(paramType);
			if(ct == null)
			{
				return;
			}
			// Each Create call invokes the constructor afresh, so every row gets its own instance.
			TSingleton<AchievementProcessFactory>.S.RegisterCreator(type.Name, () => {return ct.Invoke(null) as AbstractAchievementProcess;});
		}

		private void OnAchievementComplete(int key, params object[] args)
		{
			// Expects the achievement as the first event argument.
			TDAchievement ach = args [0] as TDAchievement;
			AchievementUnlockPanel.ShowAchievementUnlockPanel(ach);

			JournayMgr.data.AddTitle (ach.title);
		}
	}
}
