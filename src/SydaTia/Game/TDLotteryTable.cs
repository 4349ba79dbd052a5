/*
 * Loads the "lottery" table and draws prizes from it by weight. Parse fills an id dictionary and a
 * list in file order, and every draw reads that list by position, so row order in the file decides
 * which index ranges each row owns. GetPrize draws a number using the last row's chance and maps
 * it through GetRandomPrizeByChance. GetRandomPrize instead expects an index drawn by the caller
 * over running sums.
 */
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
    public static class TDLotteryTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "lottery");
        static Dictionary<int, TDLottery> m_DataCache = new Dictionary<int, TDLottery>();
        static List<TDLottery> m_DataList = new List<TDLottery>();

        static void CompleteRowAdd(TDLottery tdData)
        {

        }

        /// <summary>
        /// This only gives the total when chance grows from row to row, so that the last row holds
        /// it. On an empty table the list indexer throws.
        /// </summary>
        public static int GetMaxChanceNumber()
        {
            return dataList[dataList.Count - 1].chance;
        }

        /// <summary>
        /// Walks rows from the second-to-last down to index 0, comparing index with each row's
        /// chance. It returns the row after the first one whose chance is at or below index, and
        /// returns row 0 when none is; so a row whose chance is 20 takes indices up to 19.
        /// </summary>
        static private TDLottery GetRandomPrizeByChance(int index)
        {
            // Example with chances 20, 50 and 100: index 35 fails against 50, passes against 20
            // and returns row 1. Index 60 passes against 50 and returns row 2, and index 10 falls
            // through to row 0.
            for (int i = dataList.Count - 2; i >= 0; --i)
            {
                if (index >= dataList[i].chance)
                {
                    return dataList[i + 1];
                }
            }
            return dataList[0];
        }

        public static TDLottery GetPrize()
        {
            int index = RandomHelper.Range(0, GetMaxChanceNumber());
            return GetRandomPrizeByChance(index);
        }

        /// <summary>
        /// Sums the chances of rows 0 to index - 1, so GetTotalChance(0) is 0; with chances 20, 30
        /// and 50, GetTotalChance(2) is 50.
        /// </summary>
        public static int GetTotalChance(int index)
        {
            int chance = 0;
            for (int i = 0; i < index; i++)
            {
                chance += dataList[i].chance;
            }
            return chance;
        }

        /// <summary>
        /// Like GetRandomPrizeByChance, but each row's chance is its own share: row i takes the
        /// indices from GetTotalChance(i) up to GetTotalChance(i + 1) - 1.
        /// </summary>
        public static TDLottery GetRandomPrize(int index)
        {
            // Example with chances 20, 30 and 50: index 45 fails against 50 at row 2, then passes
            // against 20 at row 1, which is returned. Each step resums from the start, so the cost
            // grows with the square of the row count.
            for (int i = dataList.Count - 1; i > 0; --i)
            {
                if (index >= GetTotalChance(i))
                {
                    return dataList[i];
                }
            }
            return dataList[0];
        }




        public static TDTableMetaData metaData
        {
            get { return m_MetaData; }
        }

        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();
            DataStreamReader dataStreamReader = new DataStreamReader(fileData);
            int rowCount = dataStreamReader.GetRowCount();
            int[] filedIndex = dataStreamReader.GetFieldIndex(TDLottery.GetFieldHeadIndex());
            for (int i = 0; i < rowCount; ++i)
            {
                TDLottery tdLottery = new TDLottery();
                tdLottery.ReadRow(dataStreamReader, filedIndex);
                OnAddRow(tdLottery);
                tdLottery.Reset();
                CompleteRowAdd(tdLottery);
            }
            Log.i(string.Format("Parse Success {0}", "TDLottery"));
        }

        private static void OnAddRow(TDLottery memberInstance)
        {
            int key = memberInstance.id;
            if (m_DataCache.ContainsKey(key))
            {
                Log.e(string.Format("Invaild,  TDLotteryTable Id already exists {0}", key));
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

        public static List<TDLottery> dataList
        {
            get
            {
                return m_DataList;
            }
        }

        public static TDLottery GetData(int key)
        {
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDLottery"));
            return null;
        }
    }
}
