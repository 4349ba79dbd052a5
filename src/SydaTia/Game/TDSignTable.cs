/*
 * Holds the sign rows parsed from a byte stream in a static dictionary keyed by id and in a list
 * in file order. metaData pairs the Parse delegate with the table name sign. Parse and Reload
 * rebuild both collections, and GetData looks rows up by id.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    public static class TDSignTable
    {
        /// <summary>
        /// Declared before m_MetaData so the delegate is set when the metadata object is
        /// constructed, since static initialisers run in order.
        /// </summary>
        private static DTableOnParse _mOnParseDelegate = Parse;
        private static TDTableMetaData m_MetaData = new TDTableMetaData(_mOnParseDelegate,"sign");

        private static Dictionary<int, TDSign> m_DataCache = new Dictionary<int, TDSign>();
        private static List<TDSign> m_DataList = new List<TDSign>(); 
        
        private static void CompleteRowAdd(TDSign tdData)
        {
            
        }

        public static TDTableMetaData metaData { get { return m_MetaData; } }
        public static void Parse(byte[] fileData)
        {        
            // The collections are reused rather than replaced, so references returned by dataList
            // stay valid and show the reparsed rows.
            m_DataCache.Clear();
            m_DataList.Clear();
            DataStreamReader _reader = new DataStreamReader(fileData);
            int _rowCount = _reader.GetRowCount();
            // The column map comes from TDSign's header names and is built once for all rows.
            int[] filedIndex = _reader.GetFieldIndex(TDSign.GetFieldHeadIndex());
            for (int _rowIndex = 0; _rowIndex < _rowCount; _rowIndex++)
            {
                TDSign memberInstance = new TDSign();
                memberInstance.ReadRow(_reader, filedIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i(string.Format("Parse Success TDSign"));       
        }
        
        
        private static void OnAddRow(TDSign memberInstance)
        {
            int _id = memberInstance.id;
            // A repeated id keeps the first row. Later ones are logged and added to neither
            // collection, so both stay the same size.
            if (m_DataCache.ContainsKey(_id))
            {
                Log.e(string.Format("Invaild,  TDSignTable Id already exists {0}", _id));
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
        public static List<TDSign> dataList { get { return m_DataList; } }
        /// <summary>
        /// An unknown key logs a warning and returns null.
        /// </summary>
        public static TDSign GetData(int key)
        {
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            
            Log.w(string.Format("Can't find key {0} in TDSign", key));  
            return null;
        }
    }
}
