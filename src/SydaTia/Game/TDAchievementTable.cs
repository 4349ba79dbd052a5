using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// The "achievement" table. Rows are kept in file order, which is also their order within a
    /// group, so the tiers of one type must be listed from the first to the last.
    /// </summary>
    public static class TDAchievementTable
    {
        private static DTableOnParse m_OnParseDelegate = Parse;
        private static TDTableMetaData m_MetaData = new TDTableMetaData(m_OnParseDelegate, "achievement");

        private static Dictionary<int, TDAchievement> m_DataCache = new Dictionary<int, TDAchievement>();
        private static List<TDAchievement> m_DataList = new List<TDAchievement>();

        public static TDTableMetaData metaData { get { return m_MetaData; } }

        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();
            DataStreamReader reader = new DataStreamReader(fileData);
            int rowCount = reader.GetRowCount();
            int[] filedIndex = reader.GetFieldIndex(TDAchievement.GetFieldHeadIndex());
            for (int i = 0; i < rowCount; ++i)
            {
                TDAchievement data = new TDAchievement();
                data.ReadRow(reader, filedIndex);
                if (m_DataCache.ContainsKey(data.id))
                {
                    Log.e(string.Format("Invaild,  TDAchievementTable Id already exists {0}", data.id));
                }
                else
                {
                    m_DataCache.Add(data.id, data);
                    m_DataList.Add(data);
                }
            }
            LinkToTypes();
            Log.i("Parse Success TDAchievement");
        }

        /// <summary>
        /// Rebuilds every type's achievement list from the rows. Both tables call it after parsing,
        /// so the order in which they load does not matter.
        /// </summary>
        public static void LinkToTypes()
        {
            List<TDAchievementType> types = TDAchievementTypeTable.dataList;
            for (int i = 0; i < types.Count; ++i)
            {
                types[i].Reset();
            }
            for (int i = 0; i < m_DataList.Count; ++i)
            {
                TDAchievementType type = TDAchievementTypeTable.GetData(m_DataList[i].type);
                if (type != null)
                {
                    type.AddAchievements(m_DataList[i]);
                }
            }
        }

        /// <summary>
        /// The number of achievements whose reward is taken (FINISH or later).
        /// </summary>
        public static int GetDoneAchievement()
        {
            int done = 0;
            for (int i = 0; i < m_DataList.Count; ++i)
            {
                if (m_DataList[i].state >= AchievementState.FINISH)
                {
                    done++;
                }
            }
            return done;
        }
    }
}
