/*
 * Loads the "item_type" table. Parse clears the id dictionary and the ordered list, reads each row
 * into a new TDItemType, and stores it unless its id is already present. GetData looks rows up by
 * id and returns null after a warning on a miss, while dataList exposes the live list in file
 * order.
 */
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
    public static class TDItemTypeTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "item_type");
        static Dictionary<int, TDItemType> m_DataCache = new Dictionary<int, TDItemType>();
        static List<TDItemType> m_DataList = new List<TDItemType>();

        static void CompleteRowAdd(TDItemType tdData)
        {

        }

        public static TDTableMetaData metaData
        {
            get { return m_MetaData; }
        }

        /// <summary>
        /// Reload only calls this, so a reload discards every earlier row before reading the new
        /// bytes.
        /// </summary>
        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();
            DataStreamReader dataStreamReader = new DataStreamReader(fileData);
            int rowCount = dataStreamReader.GetRowCount();
            int[] filedIndex = dataStreamReader.GetFieldIndex(TDItemType.GetFieldHeadIndex());
            for (int i = 0; i < rowCount; ++i)
            {
                TDItemType tdItemType = new TDItemType();
                tdItemType.ReadRow(dataStreamReader, filedIndex);
                OnAddRow(tdItemType);
                tdItemType.Reset();
                CompleteRowAdd(tdItemType);
            }
            Log.i(string.Format("Parse Success {0}", "TDItemType"));
        }

        /// <summary>
        /// A repeated id is logged as an error and skipped, so the first row with that id is kept
        /// and count stays equal to the list length.
        /// </summary>
        private static void OnAddRow(TDItemType memberInstance)
        {
            int key = memberInstance.id;
            if (m_DataCache.ContainsKey(key))
            {
                Log.e(string.Format("Invaild,  TDItemTypeTable Id already exists {0}", key));
                return;
            }
            m_DataCache.Add(key, memberInstance);
            m_DataList.Add(memberInstance);
        }

        public static void Reload(byte[] fileData)
        {
            Parse(fileData);
        }

        public static int count
        {
            get
            {
                return m_DataCache.Count;
            }
        }

        public static List<TDItemType> dataList
        {
            get
            {
                return m_DataList;
            }
        }

        public static TDItemType GetData(int key)
        {
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDItemType"));
            return null;
        }
    }
}
