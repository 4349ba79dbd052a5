/*
 * Holds the saved travel record: per-scenery visit counts, plus running records for the farthest
 * single distance, total distance, coldest and hottest temperature, highest altitude, titles and
 * icon frames. After loading, lookup maps are rebuilt from the saved lists, and each scenery's
 * count is pushed into its scenery table row. AddSceneryTime updates the record on each visit and
 * sends a change event for each value it updates; achievement processes such as the cold-zone one
 * listen for these events. Both classes mark themselves dirty in JournayMgr's shared recorder.
 */
using UnityEngine;
using System.Collections.Generic;
using Ixberex;
using SydaTia.Game;

namespace SydaTia.Game
{
	public class SceneryInfo :
		DataDirtyHandler
	{
		/// <summary>
		/// a is the scenery id and b the visit count; setting the id resets the count to 1. The
		/// scenery table row's travel time follows the count.
		/// </summary>
		public int a;
		public int b;

		public SceneryInfo()
		{
			SetDirtyRecorder(JournayMgr.dataDirtyRecorder);
		}

		public int GetSceneryID()
		{
			return a;
		}

		public void SetSceneryID(int id)
		{
			a = id;
			b = 1;
			// A scenery table row must exist for this id, because its travel time is updated here.
			TDSceneryTable.GetData(a).SetTravelTime(b);
			SetDataDirty();
		}

		public int GetTravelTimes()
		{
			return b;
		}

		public void AddTravelTimes()
		{
			b++;
			TDSceneryTable.GetData(a).SetTravelTime(b);
			SetDataDirty();
		}
	}

	public class JournayInfo :
		IDataClass
	{
		public List<SceneryInfo> a;	// 最近游玩点信息
		public int c;		// 旅行距离最远
		public int d;		// 总旅行距离
		public int e;	// 最低温度
		public int f;	// 最高温度
		public int g;	// 最高海拔
		public int h;		// 当前称号
		public List<int> i;		// 获得的称号ID

		public List<int> k;		// 获得的头像框ID

		/// <summary>
		/// These lookup maps mirror the lists a, k and i. They are built only in OnDataLoadFinish,
		/// so they are null until then.
		/// </summary>
		private Dictionary<int, SceneryInfo> m_SceneryInfoMap;
		private Dictionary<int, bool> m_IconTagInfoMap;
		private Dictionary<int, int> m_SceneryCountMap;
		private Dictionary<int, bool> m_TitleMap;

		public JournayInfo()
		{
			SetDirtyRecorder(JournayMgr.dataDirtyRecorder);
		}

		public override void InitWithEmptyData()
		{
			a = new List<SceneryInfo>();
			i = new List<int>();
			k = new List<int>();
		}

		public override void OnDataLoadFinish()
		{
			m_SceneryInfoMap = new Dictionary<int, SceneryInfo>();

			for(int i = a.Count - 1; i >= 0; i--)
			{
				// Dictionary.Add throws on a repeated key, so each saved list must hold any given
				// id at most once.
				m_SceneryInfoMap.Add(a[i].GetSceneryID(), a[i]);
				TDSceneryTable.GetData(a[i].GetSceneryID()).SetTravelTime(a[i].GetTravelTimes());
			}

			// k is created here when the loaded data has none.
			if(k == null)
			{
				k = new List<int>();
			}

			m_IconTagInfoMap = new Dictionary<int, bool>();
			for(int i = 0; i < k.Count; i++)
			{
				m_IconTagInfoMap.Add(k[i], true);
			}

			m_SceneryCountMap = new Dictionary<int, int>();
			for(int i = 0; i < a.Count; i++)
			{
				// Counts are captured at load time. AddSceneryTime later changes SceneryInfo but
				// not this map, whereas GetSceneryTravelTimes reads the live count.
				m_SceneryCountMap.Add(a[i].GetSceneryID(), a[i].GetTravelTimes());
			}

			m_TitleMap = new Dictionary<int, bool>();
			for(int i = 0; i < this.i.Count; i++)
			{
				m_TitleMap.Add(this.i[i], true);
			}
		}

		public void AddSceneryTime(int sceneryID)
		{
			TDScenery data = TDSceneryTable.GetData(sceneryID);

			// Total distance grows on every visit, repeat visits included.
			d += data.distance;

			TSingleton<EventSystem>.S.Send(EventID.OnTotalDistanceChange);

			SceneryInfo info = GetSceneryInfo(sceneryID);

			if(info != null)
			{
				info.AddTravelTimes();
			}

			if(info == null)
			{
				SetDataDirty();

				info = new SceneryInfo();
				info.SetSceneryID(sceneryID);

				AddSceneryInfo(info);

				// Records change only on a scenery's first visit. For example, a first trip to a
				// scenery at distance 120 while c is 80 sets c to 120 and sends
				// OnLongestDistanceChange.
				if(c < data.distance)
				{
					c = data.distance;
					TSingleton<EventSystem>.S.Send(EventID.OnLongestDistanceChange);
				}

				// The first scenery ever visited sets both the coldest and the hottest; after that a
				// visit that lowers the minimum cannot also raise the maximum.
				if(a.Count == 1 || e > data.temperature)
				{
					e = data.temperature;
					TSingleton<EventSystem>.S.Send(EventID.OnColdestTemChange);
				}
				if(a.Count == 1 || f < data.temperature)
				{
					f = data.temperature;
					TSingleton<EventSystem>.S.Send(EventID.OnHottestTemChange);
				}

				// g is 0 in new data, so only altitudes above 0 ever raise it.
				if(g < data.mount)
				{
					g = data.mount;
					TSingleton<EventSystem>.S.Send(EventID.OnMountainChange);
				}

			}
		}

		protected void AddSceneryInfo(SceneryInfo info)
		{
			a.Add(info);
			m_SceneryInfoMap.Add(info.GetSceneryID(), info);
			SetDataDirty();
		}

		public SceneryInfo GetSceneryInfo(int sceneryID)
		{
			SceneryInfo info = null;
			m_SceneryInfoMap.TryGetValue(sceneryID, out info);
			return info;
		}

		public int GetSceneryTravelTimes(int sceneryID)
		{
			SceneryInfo info = GetSceneryInfo(sceneryID);

			if(info == null)
			{
				return 0;
			}

			return info.GetTravelTimes();
		}

		public int GetLongestDistance()
		{
			return c;
		}

		public int GetTotalDistance()
		{
			return d;
		}

		public int GetColdestTemperature()
		{
			return e;
		}

		public int GetHottestTemperature()
		{
			return f;
		}

		public int GetHighestMountain()
		{
			return g;
		}

		public List<SceneryInfo> GetLastScenery()
		{
			return a;
		}

		public bool CheckHasTitle(int titleID)
		{
			return m_TitleMap.ContainsKey(titleID);
		}

		public void AddTitle(int titleId)
		{
			// Duplicate titles are ignored, which keeps list i and m_TitleMap in step.
			if(m_TitleMap.ContainsKey(titleId))
			{
				return;
			}

			i.Add(titleId);
			m_TitleMap.Add(titleId, true);
			SetDataDirty();
		}

		public int GetCurrentTitle()
		{
			return h;
		}

		public void SetCurrentTitle(int titleID)
		{
			// Setting the same title again neither marks the data dirty nor sends OnTitleChange.
			if(h == titleID)
			{
				return;
			}

			h = titleID;
			SetDataDirty();

			TSingleton<EventSystem>.S.Send(EventID.OnTitleChange);
		}

		public void AddIconTag(int iconTagID)
		{
			if(m_IconTagInfoMap.ContainsKey(iconTagID))
			{
				return;
			}
		
			k.Add(iconTagID);
			m_IconTagInfoMap.Add(iconTagID, true);
			SetDataDirty();
		}

		public bool IsIconOwned(int iconTagID)
		{
			bool ownState = false;
			// Unknown ids leave the default value of false.
			m_IconTagInfoMap.TryGetValue(iconTagID, out ownState);
			return ownState;
		}

		public List<int> GetIconTagList()
		{
			return k;
		}

		public int GetSceneryBeenCount(int sceneryID)
		{
			int count = 0;
			m_SceneryCountMap.TryGetValue(sceneryID, out count);
			return count;
		}
	}
}
