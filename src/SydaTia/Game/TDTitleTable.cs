/*
 * Holds the title rows parsed from a byte stream in a static dictionary keyed by id and in a list
 * in file order. metaData pairs the Parse delegate with the table name title.
 * AchievementUnlockPanel reads titles through GetData.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    public static class TDTitleTable
    {
        /// <summary>
        /// Must stay above m_MetaData, because static fields initialise in textual order and the
        /// metadata constructor takes this delegate.
        /// </summary>
        private static DTableOnParse _mOnParseDelegate = Parse;
        private static TDTableMetaData m_MetaData = new TDTableMetaData(_mOnParseDelegate,"title");

        private static Dictionary<int, TDTitle> m_DataCache = new Dictionary<int, TDTitle>();
        private static List<TDTitle> m_DataList = new List<TDTitle>(); 
        
        private static void CompleteRowAdd(TDTitle tdData)
        {
            
        }

        public static TDTableMetaData metaData { get { return m_MetaData; } }
        public static void Parse(byte[] fileData)
        {        
            // Clearing in place means a reload replaces rows for every holder of dataList, and any
            // TDTitle fetched earlier becomes stale.
            m_DataCache.Clear();
            m_DataList.Clear();
            DataStreamReader _reader = new DataStreamReader(fileData);
            int _rowCount = _reader.GetRowCount();
            // The header names come from TDTitle, so the file's columns may be in any order.
            int[] filedIndex = _reader.GetFieldIndex(TDTitle.GetFieldHeadIndex());
            for (int _rowIndex = 0; _rowIndex < _rowCount; _rowIndex++)
            {
                TDTitle memberInstance = new TDTitle();
                memberInstance.ReadRow(_reader, filedIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i(string.Format("Parse Success TDTitle"));       
        }
        
        
        private static void OnAddRow(TDTitle memberInstance)
        {
            int _id = memberInstance.id;
            // A duplicate id is logged and skipped, leaving the first occurrence in both
            // collections.
            if (m_DataCache.ContainsKey(_id))
            {
                Log.e(string.Format("Invaild,  TDTitleTable Id already exists {0}", _id));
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
        
        public static int count { get { return m_DataCache.Count; } }
        public static List<TDTitle> dataList { get { return m_DataList; } }
        /// <summary>
        /// Missing keys log a warning and return null. AchievementUnlockPanel uses the result
        /// directly.
        /// </summary>
        public static TDTitle GetData(int key)
        {
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            
            Log.w(string.Format("Can't find key {0} in TDTitle", key));  
            return null;
        }
    }
}
