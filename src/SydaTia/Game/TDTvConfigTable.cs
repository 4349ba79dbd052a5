/*
 * Holds the TV config rows parsed from a byte stream in a static dictionary keyed by id and in a
 * list in file order. metaData pairs the Parse delegate with the table name tv_config, and Parse
 * or Reload rebuild both collections from new data.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    public static class TDTvConfigTable
    {
        /// <summary>
        /// Static initialisers run in order, so this delegate exists before m_MetaData passes it to
        /// TDTableMetaData.
        /// </summary>
        private static DTableOnParse _mOnParseDelegate = Parse;
        private static TDTableMetaData m_MetaData = new TDTableMetaData(_mOnParseDelegate,"tv_config");

        private static Dictionary<int, TDTvConfig> m_DataCache = new Dictionary<int, TDTvConfig>();
        private static List<TDTvConfig> m_DataList = new List<TDTvConfig>(); 
        
        private static void CompleteRowAdd(TDTvConfig tdData)
        {
            
        }

        public static TDTableMetaData metaData { get { return m_MetaData; } }
        public static void Parse(byte[] fileData)
        {        
            // Both collections are emptied before reading, so a reload with fewer rows leaves no
            // leftovers, and the list keeps its identity for callers.
            m_DataCache.Clear();
            m_DataList.Clear();
            DataStreamReader _reader = new DataStreamReader(fileData);
            int _rowCount = _reader.GetRowCount();
            // The column map is built once from TDTvConfig's header names and reused for every
            // row.
            int[] filedIndex = _reader.GetFieldIndex(TDTvConfig.GetFieldHeadIndex());
            for (int _rowIndex = 0; _rowIndex < _rowCount; _rowIndex++)
            {
                TDTvConfig memberInstance = new TDTvConfig();
                memberInstance.ReadRow(_reader, filedIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i(string.Format("Parse Success TDTvConfig"));       
        }
        
        
        private static void OnAddRow(TDTvConfig memberInstance)
        {
            int _id = memberInstance.id;
            // The first row with an id wins. Repeats are logged and left out of both the cache and
            // the list.
            if (m_DataCache.ContainsKey(_id))
            {
                Log.e(string.Format("Invaild,  TDTvConfigTable Id already exists {0}", _id));
            }
            else
            {
                m_DataCache.Add(_id, memberInstance);
                m_DataList.Add(memberInstance);
            }
        }
        
        public static void Reload(byte[] fileData)
        {
            Parse(fileData);
        }
        
        /// <summary>
        /// Counts the dictionary, which always matches the list because OnAddRow adds to both or to
        /// neither.
        /// </summary>
        public static int count { get { return m_DataCache.Count; } }
        public static List<TDTvConfig> dataList { get { return m_DataList; } }
        /// <summary>
        /// For a missing key it logs a warning and returns null instead of throwing.
        /// </summary>
        public static TDTvConfig GetData(int key)
        {
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            
            Log.w(string.Format("Can't find key {0} in TDTvConfig", key));  
            return null;
        }
    }
}
