/*
 * Parses the achievement_type table bytes into an id-keyed cache and a list kept in file order,
 * then relinks the achievement rows so each type's list matches what is loaded now. GetData is the
 * lookup LinkToTypes uses for each achievement; an unknown id logs a warning and gives null, and
 * LinkToTypes skips that achievement.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// The "achievement_type" table. Its rows get their achievements from TDAchievementTable.LinkToTypes,
    /// which runs after whichever of the two tables is parsed last.
    /// </summary>
    public static class TDAchievementTypeTable
    {
        /// <summary>
        /// Static initializers run in textual order, so this delegate must stay above m_MetaData,
        /// whose constructor receives it; swapped, the metadata would get null.
        /// </summary>
        private static DTableOnParse m_OnParseDelegate = Parse;
        private static TDTableMetaData m_MetaData = new TDTableMetaData(m_OnParseDelegate, "achievement_type");

        private static Dictionary<int, TDAchievementType> m_DataCache = new Dictionary<int, TDAchievementType>();
        private static List<TDAchievementType> m_DataList = new List<TDAchievementType>();

        public static TDTableMetaData metaData { get { return m_MetaData; } }

        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();
            DataStreamReader reader = new DataStreamReader(fileData);
            int rowCount = reader.GetRowCount();
            int[] filedIndex = reader.GetFieldIndex(TDAchievementType.GetFieldHeadIndex());
            for (int i = 0; i < rowCount; ++i)
            {
                TDAchievementType data = new TDAchievementType();
                data.ReadRow(reader, filedIndex);
                // A repeated id is logged and dropped from both the cache and the list, so the
                // first row with that id wins.
                if (m_DataCache.ContainsKey(data.id))
                {
                    Log.e(string.Format("Invaild,  TDAchievementTypeTable Id already exists {0}", data.id));
                }
                else
                {
                    m_DataCache.Add(data.id, data);
                    m_DataList.Add(data);
                }
            }
            // This also runs when the achievement table has not been parsed yet; its row list is
            // then empty and the types are only reset.
            TDAchievementTable.LinkToTypes();
            Log.i("Parse Success TDAchievementType");
        }

        /// <summary>
        /// Equals dataList.Count, since every row is added to the cache and the list together.
        /// </summary>
        public static int count { get { return m_DataCache.Count; } }

        public static List<TDAchievementType> dataList { get { return m_DataList; } }

        public static TDAchievementType GetData(int key)
        {
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            Log.w(string.Format("Can't find key {0} in TDAchievementType", key));
            return null;
        }
    }
}
