using System.Collections.Generic;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    /// <summary>
    /// One row of the "achievement" table. Type is the id of its TDAchievementType group, Title the
    /// title it grants. The state is not table data: it is kept in PlayerPrefs per id, and an
    /// achievement never reached yet is TRACKING.
    /// </summary>
    public class TDAchievement
    {
        private EInt m_Id = 0;
        private EInt m_Type = 0;
        private EInt m_Title = 0;
        private EInt m_Condition1 = 0;
        private EInt m_Condition2 = 0;
        private string m_Describe;

        public int id
        {
            get { return m_Id; }
        }

        public int type
        {
            get { return m_Type; }
        }

        public int title
        {
            get { return m_Title; }
        }

        public int condition1
        {
            get { return m_Condition1; }
        }

        public int condition2
        {
            get { return m_Condition2; }
        }

        /// <summary>
        /// A value shown in the texts, e.g. "1000" for a trip of 1000 km.
        /// </summary>
        public string describe
        {
            get { return m_Describe; }
        }

        /// <summary>
        /// Set only from the position in its group, see TDAchievementType.AddAchievements.
        /// </summary>
        public int groupIndex { get; set; }

        public AchievementState state
        {
            get { return (AchievementState)PlayerPrefs.GetInt("achievement_state_" + id, (int)AchievementState.TRACKING); }
            set { PlayerPrefs.SetInt("achievement_state_" + id, (int)value); }
        }

        public string GetName()
        {
            return TDLanguageTable.Get(string.Format("ACHIEVEMENT_{0}", id));
        }

        /// <summary>
        /// The describe value fills the text, e.g. ACHIEVEMENT_DES_3 = "Travel {0} km in one trip".
        /// </summary>
        public string GetDescribe()
        {
            return TDLanguageTable.GetFormat(string.Format("ACHIEVEMENT_DES_{0}", id), describe);
        }

        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int field = 0;
            while (true)
            {
                field = dataR.MoreFieldOnRow();
                if (field == -1)
                {
                    break;
                }
                switch (filedIndex[field])
                {
                    case 0:
                        m_Id = dataR.ReadInt();
                        break;
                    case 1:
                        m_Type = dataR.ReadInt();
                        break;
                    case 2:
                        m_Title = dataR.ReadInt();
                        break;
                    case 3:
                        m_Condition1 = dataR.ReadInt();
                        break;
                    case 4:
                        m_Condition2 = dataR.ReadInt();
                        break;
                    case 5:
                        m_Describe = dataR.ReadString();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// These indices must match the cases in ReadRow.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> ret = new Dictionary<string, int>(6);
            ret.Add("Id", 0);
            ret.Add("Type", 1);
            ret.Add("Title", 2);
            ret.Add("Condition1", 3);
            ret.Add("Condition2", 4);
            ret.Add("Describe", 5);
            return ret;
        }
    }
}
