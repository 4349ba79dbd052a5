/*
 * Keeps the saved inventory: gold, lottery tickets, two bags and two item stores, the warehouse
 * and the cache house. Each store is kept both as a list of ItemPairs and as a dictionary keyed by
 * item ID for lookup. The dictionaries are built only by InitItemDB, which runs from
 * OnDataLoadFinish, so lookups need loading to have finished. Adds and removals keep list and
 * dictionary in step, and gold and lottery IDs are routed to their own counters. Gold, lottery and
 * warehouse changes send EventSystem events unless the caller turns them off.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    public class ItemDB : IDataClass
    {
        public int goldCount;
        public ItemBag tableBag;
        public ItemBag leatherBag;
        public List<ItemPair> wareHouseItems;
        public List<ItemPair> cacheHouseItems;
        public int lotteryTicketCount;
        public bool hasBuyItem;
        /// <summary>
        /// Lookup maps kept alongside the public lists and rebuilt from them after loading.
        /// </summary>
        protected Dictionary<int, ItemPair> m_WareHouseItemMap;
        protected Dictionary<int, ItemPair> m_CacheHouseItemMap;

        public ItemDB()
        {
            this.SetDirtyRecorder(ItemMgr.dataDirtyRecorder);
        }

        public ItemBag GetTableBag()
        {
            return tableBag;
        }
        public ItemBag GetLeatherBag()
        {
            return leatherBag;
        }
        public bool CheckHasBuyItem()
        {
            return hasBuyItem;
        }
        public bool CheckHasItem(int itemID)
        {
            // The two stores count an item only with a positive amount, and the bags are checked
            // last.
            var itemPair = FindWareHouseItemPair(itemID);
            if (itemPair != null && itemPair.GetItemCount() > 0)
            {
                return true;
            }
            itemPair = FindCacheHouseItemPair(itemID);
            if (itemPair != null && itemPair.GetItemCount() > 0)
            {
                return true;
            }
            return tableBag.CheckHasItem(itemID) || leatherBag.CheckHasItem(itemID);
        }
        public List<ItemPair> GetWareHouseItems()
        {
            return wareHouseItems;
        }
        public List<ItemPair> GetCacheHouseItems()
        {
            return cacheHouseItems;
        }
        public int GetGoldCount()
        {
            return goldCount;
        }
        public void SetGoldCount(int count)
        {
            goldCount = count;
            SetDataDirty();
            TSingleton<EventSystem>.S.Send(EventID.OnGoldUpdate);
        }
        public void RecordBuyItem()
        {
            hasBuyItem = true;
            SetDataDirty();
        }
        public void AddGoldCount(int count)
        {
            goldCount += count;
            SetDataDirty();
            TSingleton<EventSystem>.S.Send(EventID.OnGoldUpdate);
        }
        public int GetLotteryTicketCount()
        {
            return lotteryTicketCount;
        }
        public void SetLotteryTicketCount(int count)
        {
            lotteryTicketCount = count;
            SetDataDirty();
            TSingleton<EventSystem>.S.Send(EventID.OnLotteryTicketUpdate);
        }
        public void AddLotteryTicketCount(int count)
        {
            lotteryTicketCount += count;
            SetDataDirty();
            TSingleton<EventSystem>.S.Send(EventID.OnLotteryTicketUpdate);
        }
        public void AddItem2WareHouse(IDCounter[] rewards, bool sendEvent)
        {
            // Per-item events are turned off, and at most one OnWareHouseItemUpdate is sent for
            // the whole batch.
            for (var i = 0; i < rewards.Length; ++i)
            {
                AddItem2WareHouse(rewards[i].id, rewards[i].count, false);
            }
            if (sendEvent)
            {
                TSingleton<EventSystem>.S.Send(EventID.OnWareHouseItemUpdate);
            }
        }
        public void AddItem2WareHouse(int itemID, int count, bool sendEvent)
        {
            // Gold and lottery tickets are counters, not warehouse items, so they return early
            // with no icon tag and no warehouse event.
            if (itemID == Define.GOLD_ID)
            {
                AddGoldCount(count);
                return;
            }
            else if (itemID == Define.LotteryTicket)
            {
                AddLotteryTicketCount(count);
                return;
            }
            var itemPair = FindWareHouseItemPair(itemID);
            // The first arrival of an ID creates a zero-count pair registered in both list and
            // map, and AddItemCount then raises it. Example: adding 3 of a new ID leaves one pair
            // with count 3.
            if (itemPair == null)
            {
                itemPair = new ItemPair();
                itemPair.SetItemID(itemID);
                AddItemPair2WareHouse(itemPair);
            }
            itemPair.AddItemCount(count);
            SetDataDirty();
            // Every non-currency addition also tags the item's icon in JournayInfo.
            DataClassHandler<JournayInfo>.data.AddIconTag(itemID);
            if (sendEvent)
            {
                TSingleton<EventSystem>.S.Send(EventID.OnWareHouseItemUpdate);
            }
        }
        public void SubWareHouseItemCount(int itemID, int count, bool sendEvent)
        {
            // Gold is subtracted through AddGoldCount with a negated count. Lottery tickets have
            // no branch here, so they are looked up in the warehouse.
            if (itemID == Define.GOLD_ID)
            {
                AddGoldCount(-count);
                return;
            }
            var itemPair = FindWareHouseItemPair(itemID);
            if (itemPair == null)
            {
                // An ID not present in the warehouse is ignored.
                return;
            }
            itemPair.AddItemCount(-count);
            // The pair leaves the list and map only when its count lands exactly on zero.
            if (itemPair.GetItemCount() == 0)
            {
                RemoveItemPair(itemPair);
            }
            SetDataDirty();
            if (sendEvent)
            {
                TSingleton<EventSystem>.S.Send(EventID.OnWareHouseItemUpdate);
            }
        }
        public ItemPair FindWareHouseItemPair(int itemID)
        {
            ItemPair itemPair;
            m_WareHouseItemMap.TryGetValue(itemID, out itemPair);
            return itemPair;
        }
        public void AddItem2CacheHouse(int itemID, int count, bool sendEvent)
        {
            // Gold is dropped without effect, because the cache house holds items only.
            if (itemID == Define.GOLD_ID)
            {
                return;
            }
            var itemPair = FindCacheHouseItemPair(itemID);
            if (itemPair == null)
            {
                itemPair = new ItemPair();
                itemPair.SetItemID(itemID);
                AddItemPair2CacheHouse(itemPair);
            }
            itemPair.AddItemCount(count);
            SetDataDirty();
            if (sendEvent)
            {
                TSingleton<EventSystem>.S.Send(EventID.OnWareHouseItemUpdate);
            }
        }
        public void RestoreCacheHouse()
        {
            // Each cached pair moves to the warehouse with events turned off, then both cache
            // structures are emptied. No event is sent here.
            for (var i = 0; i < cacheHouseItems.Count; ++i)
            {
                AddItem2WareHouse(cacheHouseItems[i].GetItemID(), cacheHouseItems[i].GetItemCount(), false);
            }
            cacheHouseItems.Clear();
            m_CacheHouseItemMap.Clear();
            SetDataDirty();
        }
        public ItemPair FindCacheHouseItemPair(int itemID)
        {
            ItemPair itemPair;
            m_CacheHouseItemMap.TryGetValue(itemID, out itemPair);
            return itemPair;
        }
        public override void InitWithEmptyData()
        {
            // Creates no maps; InitItemDB creates them.
            tableBag = new ItemBag(true);
            leatherBag = new ItemBag(false);
            wareHouseItems = new List<ItemPair>();
            cacheHouseItems = new List<ItemPair>();
        }

        public override void OnDataLoadFinish()
        {
            // A null cache list is replaced before InitItemDB reads it.
            if (cacheHouseItems == null)
            {
                cacheHouseItems = new List<ItemPair>();
            }
            InitItemDB();
        }
        protected void AddItemPair2WareHouse(ItemPair pair)
        {
            wareHouseItems.Add(pair);
            m_WareHouseItemMap.Add(pair.GetItemID(), pair);
            SetDataDirty();
        }
        protected void AddItemPair2CacheHouse(ItemPair pair)
        {
            cacheHouseItems.Add(pair);
            m_CacheHouseItemMap.Add(pair.GetItemID(), pair);
            SetDataDirty();
        }
        protected void RemoveItemPair(ItemPair pair)
        {
            wareHouseItems.Remove(pair);
            m_WareHouseItemMap.Remove(pair.GetItemID());
            SetDataDirty();
        }
        protected void InitItemDB()
        {
            // Dictionary.Add throws when two saved pairs share an ID, so each list must hold at
            // most one pair per item.
            m_WareHouseItemMap = new Dictionary<int, ItemPair>();
            for (var i = 0; i < wareHouseItems.Count; ++i)
            {
                m_WareHouseItemMap.Add(wareHouseItems[i].GetItemID(), wareHouseItems[i]);
            }
            m_CacheHouseItemMap = new Dictionary<int, ItemPair>();
            for (var i = 0; i < cacheHouseItems.Count; ++i)
            {
                m_CacheHouseItemMap.Add(cacheHouseItems[i].GetItemID(), cacheHouseItems[i]);
            }
            SetDataDirty();
        }
    }
}
