using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// The "const" table: one string value per ConstType, the Id column holding the enum's number.
    /// </summary>
    public static class TDConstTable
    {
        private static DTableOnParse m_OnParseDelegate = Parse;
        private static TDTableMetaData m_MetaData = new TDTableMetaData(m_OnParseDelegate, "const");

        private static Dictionary<int, string> m_DataCache = new Dictionary<int, string>();

        public static TDTableMetaData metaData { get { return m_MetaData; } }

        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            DataStreamReader reader = new DataStreamReader(fileData);
            int rowCount = reader.GetRowCount();
            Dictionary<string, int> head = new Dictionary<string, int>(2);
            head.Add("Id", 0);
            head.Add("Value", 1);
            int[] filedIndex = reader.GetFieldIndex(head);
            for (int i = 0; i < rowCount; ++i)
            {
                int id = -1;
                string value = null;
                int field;
                while ((field = reader.MoreFieldOnRow()) != -1)
                {
                    switch (filedIndex[field])
                    {
                        case 0:
                            id = reader.ReadInt();
                            break;
                        case 1:
                            value = reader.ReadString();
                            break;
                    }
                }
                // As in the other tables, the first row of a repeated id wins.
                if (!m_DataCache.ContainsKey(id))
                {
                    m_DataCache.Add(id, value);
                }
            }
            Log.i("Parse Success TDConst");
        }

        /// <summary>
        /// Returns defaultValue when the table has no row for the type.
        /// </summary>
        public static string QueryString(ConstType type, string defaultValue = null)
        {
            string value;
            if (m_DataCache.TryGetValue((int)type, out value))
            {
                return value;
            }
            return defaultValue;
        }
    }
}
