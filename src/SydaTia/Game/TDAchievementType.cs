/*
 * Holds one achievement-type table row, an id and a process string that ReadRow fills, together
 * with the list of achievements grouped under that type. Each added achievement gets its position
 * in the list as groupIndex, and Reset drops the list so the next add starts a fresh one.
 */
using UnityEngine;
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
	public class TDAchievementType 
	{
		//Id
		private EInt m_Id = 0;
		//成就列表
		private List<TDAchievement> m_Achievements;
		//总完成进度
		private string m_Process;

		public TDAchievementType ()
		{
		}

		public void Reset()
		{
			m_Achievements = null;
		}

        public void AddAchievements(TDAchievement data)
        {
            if (m_Achievements == null)
            {
                m_Achievements = new List<TDAchievement>();
            }
            // groupIndex is read from Count before the add, so the first achievement gets 0, the
            // second 1, and so on.
            data.groupIndex = m_Achievements.Count;
            m_Achievements.Add(data);
        }

        public List<TDAchievement> GetAchievements()
        {
            return m_Achievements;
        }


        public int id
        {
            get { return m_Id; }
        }

        public string process
        {
            get { return m_Process; }
        }


		public void ReadRow(DataStreamReader dataR, int[] filedIndex)
		{
			int field = 0;

			while(true)
			{
				field = dataR.MoreFieldOnRow();

				if (field == -1)
				{
					break;
				}

				// filedIndex turns the reader's column position into the local number from
				// GetFieldHeadIndex; numbers other than 0 and 1 fall to the default case and are
				// ignored.
				switch(filedIndex[field])
				{
				case 0:
					m_Id = dataR.ReadInt();
					break;
				case 1:
					m_Process = dataR.ReadString();
					break;
				default:
				break;
				}
			}
		}

		public static Dictionary<string,int> GetFieldHeadIndex()
		{
			Dictionary<string,int> ret = new Dictionary<string, int> (2);
			ret.Add("Id",0);
			ret.Add("Process",1);
			return ret;
		}
	}
}
