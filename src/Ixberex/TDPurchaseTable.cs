/*
 * Turns the "purchase" table bytes into TDPurchase rows, kept both by id and in file order;
 * TableModule runs Parse through metaData, and PurchaseMgr offers dataList to the store. Parse
 * clears both collections first, so a reload replaces the rows instead of appending to them.
 */
using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// The products on sale, registered under the config name "purchase".
    /// </summary>
    public static class TDPurchaseTable
    {
        /// <summary>
        /// Static initializers run in text order, so this field must stay above m_MetaData, or the
        /// metadata would get a null parse function.
        /// </summary>
        private static DTableOnParse _mOnParseDelegate = Parse;
        private static TDTableMetaData m_MetaData = new TDTableMetaData(_mOnParseDelegate, "purchase");

        private static Dictionary<string, TDPurchase> m_DataCache = new Dictionary<string, TDPurchase>();
        private static List<TDPurchase> m_DataList = new List<TDPurchase>();

        public static TDTableMetaData metaData { get { return m_MetaData; } }
        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();
            DataStreamReader _reader = new DataStreamReader(fileData);
            int _rowCount = _reader.GetRowCount();
            // The array is indexed by the column MoreFieldOnRow returns and yields the field
            // number ReadRow switches on.
            int[] filedIndex = _reader.GetFieldIndex(TDPurchase.GetFieldHeadIndex());
            for (int _rowIndex = 0; _rowIndex < _rowCount; _rowIndex++)
            {
                TDPurchase memberInstance = new TDPurchase();
                memberInstance.ReadRow(_reader, filedIndex);
                OnAddRow(memberInstance);
            }
            Log.i(string.Format("Parse Success TDPurchase"));
        }

        private static void OnAddRow(TDPurchase memberInstance)
        {
            string _id = memberInstance.id;
            // The first row with an id wins; later duplicates are logged and kept out of both
            // collections, so count always equals dataList.Count.
            if (m_DataCache.ContainsKey(_id))
            {
                Log.e(string.Format("Invaild,  TDPurchaseTable Id already exists {0}", _id));
            }
            else
            {
                m_DataCache.Add(_id, memberInstance);
                m_DataList.Add(memberInstance);
            }
        }

        public static int count { get { return m_DataCache.Count; } }
        public static List<TDPurchase> dataList { get { return m_DataList; } }
    }
}
