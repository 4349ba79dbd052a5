/*
 * Manages the player's items and gold on a saved ItemDB, loading it and enabling auto-save on
 * construction. Buying trades gold for warehouse stock. Bag operations move ItemPair slots between
 * the bag and the warehouse, zeroing a slot once its contents leave. Changes are announced through
 * warehouse and bag update events.
 */
using UnityEngine;
using SydaTia.Game;
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
	public class ItemMgr :
		DataClassHandler<ItemDB>
	{

		public static DataDirtyRecorder dataDirtyRecorder = new DataDirtyRecorder();

		public ItemMgr()
		{
			Load();
			EnableAutoSave();
		}

		public bool IsTableEmpty()
		{
			return m_Data.GetTableBag().GetIsEmpty();
		}

		public bool BuyItem(int itemID, int itemCount)
		{
			TDItem data = TDItemTable.GetData(itemID);

			if(data == null)
			{
				return false;
			}

			// For example, price 30 and count 2 cost 60. The purchase is refused, with nothing
			// changed, when gold is below that.
			int cost = data.price * itemCount;

			if(ItemMgr.data.GetGoldCount() < cost)
			{
				return false;
			}

			ItemMgr.data.AddGoldCount(-cost);
			ItemMgr.data.AddItem2WareHouse(data.id, itemCount, true);
			ItemMgr.data.RecordBuyItem();
			TSingleton<EventSystem>.S.Send(EventID.OnBuyItemSuccess);
			TSingleton<EventSystem>.S.Send(EventID.OnWareHouseItemUpdate);
			return true;
		}

		public void RebackBagItems(ItemBag bag)
		{
			if(bag.GetIsEmpty())
			{
				return;
			}

			List<ItemPair> items = new List<ItemPair>();
			bag.GetAllItemPair(items);
			for(int i = 0; i < items.Count; i++)
			{
				// Per-item events are suppressed, and a single warehouse update is sent after the
				// loop.
				BackItem2WareHouse(items[i], false);
			}
			TSingleton<EventSystem>.S.Send(EventID.OnWareHouseItemUpdate);
		}

		protected void BackItem2WareHouse(ItemPair itemPair, bool sendEvent)
		{
			TDItem data = TDItemTable.GetData(itemPair.GetItemID());

			if(data.isConsume)
			{
			}

			m_Data.AddItem2WareHouse(itemPair.GetItemID(), itemPair.GetItemCount(), sendEvent);

			// Zeroing the pair turns the slot back into an empty one once its contents are back in
			// the warehouse.
			itemPair.SetItemID(0);
			itemPair.SetItemCount(0);

		}

		public void LockBag(ItemBag bag)
		{
			if(bag.GetIsEmpty())
			{
				return;
			}

			bag.SetIsLock(true);

			TSingleton<GameplayMgr>.S.frog.CheckFirstTraveling();

			TSingleton<EventSystem>.S.Send(EventID.OnBagLockStateChange);
		}

		public void UseBagItems(List<ItemPair> items)
		{
			for(int i = items.Count - 1; i >= 0; i--)
			{
				TDItem data = TDItemTable.GetData(items[i].GetItemID());

				// Non-consumable items go to the cache house, while consumables and unknown ids
				// are simply cleared from the slot.
				if(data != null && !data.isConsume)
				{
					ItemMgr.data.AddItem2CacheHouse(items[i].GetItemID(), items[i].GetItemCount(), false);
				}

				items[i].SetItemID(0);
				items[i].SetItemCount(0);
			}

			TSingleton<EventSystem>.S.Send(EventID.OnBagItemUpdate);

		}
			
		public void ExchangeItem2Bag(ItemPair bag, ItemPair wareHouse, int count)
		{
			int bagItemID = bag.GetItemID();
			int bagItemCount = bag.GetItemCount();

			// For example, a bag slot holding two of item 5, exchanged for item 7 with count 3,
			// first returns the two of item 5. It then holds three of item 7, and the warehouse
			// loses three of item 7.
			if(bagItemID > 0 && bagItemCount > 0)
			{
				BackItem2WareHouse(bag, false);
			}

			if(wareHouse != null)
			{
				bag.SetItemID(wareHouse.GetItemID());
				bag.SetItemCount(count);

				TDItem data = TDItemTable.GetData(wareHouse.GetItemID());

				if(data.isConsume)
				{
				}

				m_Data.SubWareHouseItemCount(wareHouse.GetItemID(), count, true);
			}
			else
			{
				// A null warehouse pair just empties the bag slot.
				bag.SetItemID(0);
				bag.SetItemCount(0);
			}

			TSingleton<EventSystem>.S.Send(EventID.OnWareHouseItemUpdate);
			TSingleton<EventSystem>.S.Send(EventID.OnBagItemUpdate);
		}
	}
}
