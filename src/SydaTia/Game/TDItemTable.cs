/*
 * Loads the "item" table into an id dictionary and a list that keeps the file's row order, and
 * derives cached subsets by type and flags. Parse clears everything, reads each row into a new
 * TDItem and keeps only the first row for each id. The filtered getters scan m_DataList lazily, so
 * they depend on Parse having run first. GetRandomLottery and GetRandomPrize each pick one entry
 * from one of those subsets.
 */
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
    public static class TDItemTable
    {
        /// <summary>
        /// Registers Parse together with the table name "item"; callers reach this object through
        /// metaData.
        /// </summary>
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "item");
        static Dictionary<int, TDItem> m_DataCache = new Dictionary<int, TDItem>();
        static List<TDItem> m_DataList = new List<TDItem>();

        /// <summary>
        /// Each filtered list is built lazily from m_DataList on first request. Parse drops them, so
        /// after Reload they are built again from the new rows.
        /// </summary>
        static List<TDItem> m_AllLotteryItems;
        static List<TDItem> m_AllLuckyPrizeItems;
        static List<TDItem> m_AllNormalItems;
        static List<TDItem> m_AllValuableItems;
        static List<TDItem> m_AllSpecialItems;

        static void CompleteRowAdd(TDItem tdData)
        {

        }

        /// <summary>
        /// Draws from items whose itemType is LOTTERY and returns null when there are none.
        /// GetRandomPrize instead draws from items whose isLottery flag is set, so the two pools
        /// can differ.
        /// </summary>
        public static TDItem GetRandomLottery()
        {
            List<TDItem> allLotteries = GetAllLotteryItems();
            if (allLotteries.Count == 0)
            {
                return null;
            }
            return allLotteries[RandomHelper.Range(0, allLotteries.Count)];
        }

        public static TDItem GetRandomPrize()
        {
            List<TDItem> allPrizes = GetAllLuckyPrizeList();
            if (allPrizes.Count == 0)
            {
                return null;
            }
            return allPrizes[RandomHelper.Range(0, allPrizes.Count)];
        }

        /// <summary>
        /// Scans from the last row back, so each filtered list is in reverse file order. The same
        /// list object is returned on every call until the next Parse, so a caller that adds or
        /// removes entries changes what later callers see.
        /// </summary>
        public static List<TDItem> GetAllLotteryItems()
        {
            if(m_AllLotteryItems == null){
                m_AllLotteryItems = new List<TDItem>();
                for (int i = m_DataList.Count - 1; i >= 0; --i)
                {
                   
                    if (m_DataList[i].itemType == (int)ItemType.LOTTERY)
                    {
                        m_AllLotteryItems.Add(m_DataList[i]);
                    }
                }
            }
            return m_AllLotteryItems;
        }

        public static List<TDItem> GetAllLuckyPrizeList()
        {
            if (m_AllLuckyPrizeItems == null)
            {
                m_AllLuckyPrizeItems = new List<TDItem>();
                for (int i = m_DataList.Count - 1; i >= 0; --i)
                {
                    if (m_DataList[i].isLottery)
                    {
                        m_AllLuckyPrizeItems.Add(m_DataList[i]);
                    }
                }
            }
            return m_AllLuckyPrizeItems;
        }

        /// <summary>
        /// Normal and valuable collections split the COLLECTION items on isValuable, so each stored
        /// COLLECTION item lands in exactly one of the two lists.
        /// </summary>
        public static List<TDItem> GetAllNormalCollections()
        {
            if (m_AllNormalItems == null)
            {
                m_AllNormalItems = new List<TDItem>();
                for (int i = m_DataList.Count - 1; i >= 0; --i)
                {
                    if (m_DataList[i].itemType == (int)ItemType.COLLECTION &&
                        !m_DataList[i].isValuable)
                    {
                        m_AllNormalItems.Add(m_DataList[i]);
                    }
                }
            }
            return m_AllNormalItems;
        }

        public static List<TDItem> GetAllValuableItems()
        {
            if (m_AllValuableItems == null)
            {
                m_AllValuableItems = new List<TDItem>();
                for (int i = m_DataList.Count - 1; i >= 0; --i)
                {
                    if (m_DataList[i].itemType == (int)ItemType.COLLECTION &&
                        m_DataList[i].isValuable)
                    {
                        m_AllValuableItems.Add(m_DataList[i]);
                    }
                }
            }
            return m_AllValuableItems;
        }

        public static List<TDItem> GetAllSpecialItems()
        {
            if (m_AllSpecialItems == null)
            {
                m_AllSpecialItems = new List<TDItem>();
                for (int i = m_DataList.Count - 1; i >= 0; --i)
                {
                    if (m_DataList[i].itemType == (int)ItemType.SPECIALTY)
                    {
                        m_AllSpecialItems.Add(m_DataList[i]);
                    }
                }
            }
            return m_AllSpecialItems;

        }


        public static TDTableMetaData metaData
        {
            get { return m_MetaData; }
        }

        /// <summary>
        /// Clearing first makes a reload replace rows rather than append them. For each of the
        /// rowCount rows the order is ReadRow, OnAddRow, Reset and then CompleteRowAdd, all on a
        /// fresh instance.
        /// </summary>
        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();
            m_AllLotteryItems = m_AllLuckyPrizeItems = m_AllNormalItems = m_AllValuableItems = m_AllSpecialItems = null;
            DataStreamReader dataStreamReader = new DataStreamReader(fileData);
            int rowCount = dataStreamReader.GetRowCount();
            // The header map goes in and an array indexed by column position comes back, which
            // ReadRow uses to find each column's field number.
            int[] filedIndex = dataStreamReader.GetFieldIndex(TDItem.GetFieldHeadIndex());
            for (int i = 0; i < rowCount; ++i)
            {
                TDItem tdItem = new TDItem();
                tdItem.ReadRow(dataStreamReader, filedIndex);
                OnAddRow(tdItem);
                tdItem.Reset();
                CompleteRowAdd(tdItem);
            }
            Log.i(string.Format("Parse Success {0}", "TDItem"));
        }

        /// <summary>
        /// When an id repeats, the later row is logged and dropped, so the first occurrence wins
        /// and count equals the number of distinct ids. The dropped instance still goes through
        /// Reset and CompleteRowAdd in Parse.
        /// </summary>
        private static void OnAddRow(TDItem memberInstance)
        {
            int key = memberInstance.id;
            if (m_DataCache.ContainsKey(key))
            {
                Log.e(string.Format("Invaild,  TDItemTable Id already exists {0}", key));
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

        public static List<TDItem> dataList
        {
            get
            {
                return m_DataList;
            }
        }

        /// <summary>
        /// Returns null with a warning for an unknown id, so callers must check for null.
        /// </summary>
        public static TDItem GetData(int key)
        {
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDItem"));
            return null;
        }
    }
}
