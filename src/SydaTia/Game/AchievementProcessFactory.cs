/*
 * Maps process class names to creator delegates. Create returns a new process for a known name and
 * null otherwise.
 */
using Ixberex;
using System.Collections.Generic;
using UnityEngine;

namespace SydaTia.Game
{
	public class AchievementProcessFactory: TSingleton<AchievementProcessFactory>
	{

		public delegate AbstractAchievementProcess AchievementProcessCreator();
		private Dictionary<string, AchievementProcessCreator> m_CreatorMap = new Dictionary<string, AchievementProcessCreator>();

		public void RegisterCreator(string name, AchievementProcessCreator creator)
		{
			// A second registration under the same name is ignored with a warning, so the first
			// creator stays.
			if(m_CreatorMap.ContainsKey(name))
			{
				Log.w("Already Add Creator for :" + name);
				return;
			}
			m_CreatorMap.Add(name,creator);
		}

		public AbstractAchievementProcess Create(string name)
		{		
			AchievementProcessCreator creator = null;
			if (m_CreatorMap.TryGetValue(name, out creator))
			{
				return creator();
			}
			return null;
		}
	}
}
