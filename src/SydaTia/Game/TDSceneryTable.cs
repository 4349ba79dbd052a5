/*
 * Holds the scenery config rows parsed from a byte stream in a static dictionary keyed by id and
 * in a list in file order. metaData pairs the Parse delegate with the table name, and Parse or
 * Reload replace the contents. CheckSpecialItemConfig checks that a scenery's special item id
 * exists in TDItemTable.
 */
using System.Collections.Generic;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public static class TDSceneryTable
    {
        /// <summary>
        /// Static fields initialise in declaration order, so the delegate is already set when
        /// m_MetaData is built on the next line.
        /// </summary>
        private static DTableOnParse _mOnParseDelegate = Parse;
        private static TDTableMetaData m_MetaData = new TDTableMetaData(_mOnParseDelegate,"scenery");

        private static Dictionary<int, TDScenery> m_DataCache = new Dictionary<int, TDScenery>();
        private static List<TDScenery> m_DataList = new List<TDScenery>(); 
        
        private static void CompleteRowAdd(TDScenery tdData)
        {
            
        }

        public static void CheckConfigInValid()
        {
        }

        public static void CheckSpecialItemConfig(int sceneryID, int specialID)
        {
            // An id of zero or below means no special item and is not checked.
            if (specialID <= 0)
            {
                return;
            }

            var itemConfig = TDItemTable.GetData(specialID);
            if (itemConfig == null)
            {
                // The placeholders are swapped on purpose against the argument order: {1} prints
                // specialID and {0} prints sceneryID.
                Log.e("Invalid SpecialID:{1} In Scenery:{0}", sceneryID, specialID);
            }
        }

        public static TDTableMetaData metaData { get { return m_MetaData; } }
        public static void Parse(byte[] fileData)
        {        
            // Both collections are cleared in place, so a caller holding dataList sees the new
            // rows after a reload.
            m_DataCache.Clear();
            m_DataList.Clear();
            DataStreamReader _reader = new DataStreamReader(fileData);
            int _rowCount = _reader.GetRowCount();
            // Maps the stream's columns onto the numbers TDScenery.GetFieldHeadIndex assigns to
            // header names; ReadRow switches on those numbers.
            int[] filedIndex = _reader.GetFieldIndex(TDScenery.GetFieldHeadIndex());
            for (int _rowIndex = 0; _rowIndex < _rowCount; _rowIndex++)
            {
                TDScenery memberInstance = new TDScenery();
                memberInstance.ReadRow(_reader, filedIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i(string.Format("Parse Success TDScenery"));       
        }
        
        
        private static void OnAddRow(TDScenery memberInstance)
        {
            int _id = memberInstance.id;
            // For a duplicate id the first row wins. Later rows are logged and kept out of both
            // collections, so count matches dataList.Count.
            if (m_DataCache.ContainsKey(_id))
            {
                Log.e(string.Format("Invaild,  TDSceneryTable Id already exists {0}", _id));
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
        public static List<TDScenery> dataList { get { return m_DataList; } }
        /// <summary>
        /// A missing key logs a warning and returns null, so callers must check the result.
        /// </summary>
        public static TDScenery GetData(int key)
        {
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            
            Log.w(string.Format("Can't find key {0} in TDScenery", key));  
            return null;
        }
    }
}
