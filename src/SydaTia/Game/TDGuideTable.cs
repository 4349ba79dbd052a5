/*
 * Parses the guide table into an id-keyed cache and a list in file order. Only the list is
 * exposed, so steps are found by scanning dataList.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// The "guide" table of guide steps, read by GuideModule.
    /// </summary>
    public static class TDGuideTable
    {
        /// <summary>
        /// Must stay above m_MetaData, since static initializers run in textual order and the
        /// metadata takes this delegate.
        /// </summary>
        private static DTableOnParse m_OnParseDelegate = Parse;
        private static TDTableMetaData m_MetaData = new TDTableMetaData(m_OnParseDelegate, "guide");

        private static Dictionary<int, TDGuide> m_DataCache = new Dictionary<int, TDGuide>();
        private static List<TDGuide> m_DataList = new List<TDGuide>();

        public static TDTableMetaData metaData { get { return m_MetaData; } }

        public static void Parse(byte[] fileData)
        {
            // Clearing first lets a second parse replace the rows instead of adding to them.
            m_DataCache.Clear();
            m_DataList.Clear();
            DataStreamReader reader = new DataStreamReader(fileData);
            int rowCount = reader.GetRowCount();
            int[] filedIndex = reader.GetFieldIndex(TDGuide.GetFieldHeadIndex());
            for (int i = 0; i < rowCount; ++i)
            {
                TDGuide data = new TDGuide();
                data.ReadRow(reader, filedIndex);
                // A repeated id is logged and dropped, so that step is missing from its guide.
                if (m_DataCache.ContainsKey(data.id))
                {
                    Log.e(string.Format("Invaild,  TDGuideTable Id already exists {0}", data.id));
                }
                else
                {
                    m_DataCache.Add(data.id, data);
                    m_DataList.Add(data);
                }
            }
            Log.i("Parse Success TDGuide");
        }

        /// <summary>
        /// Hands out the live list, not a copy; a caller's changes alter the table.
        /// </summary>
        public static List<TDGuide> dataList { get { return m_DataList; } }
    }
}
