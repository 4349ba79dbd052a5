/*
 * Models a fixed group of ItemPair slots inside a bag. count holds the number of slots and items
 * holds the slots themselves. The counting constructor fills every slot with an empty pair, while
 * the parameterless one leaves both fields unset. Every query reads the slots in index order.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    public class ItemCell : DataDirtyHandler
    {
        public int count;
        public ItemPair[] items;
        public ItemCell(int count)
        {
            this.SetDirtyRecorder(ItemMgr.dataDirtyRecorder);
            this.count = count;
            items = new ItemPair[count];
            for (var i = 0; i < count; ++i)
            {
                items[i] = new ItemPair();
            }
            SetDataDirty();
        }
        public ItemCell()
        {
            this.SetDirtyRecorder(ItemMgr.dataDirtyRecorder);
            
        }
        public bool CheckHasItem(int itemID)
        {
            // This loop runs to items.Length while the others run to count; the two match when the
            // counting constructor built the cell.
            for (var i = 0; i < items.Length; ++i)
            {
                if (items[i].GetItemID() == itemID)
                {
                    return true;
                }
            }
            return false;
        }
        public ItemPair GetItemPair(int index)
        {
            return items[index];
        }
        public bool GetIsEmpty()
        {
            for (var i = 0; i < count; ++i)
            {
                if (!items[i].GetIsEmpty())
                {
                    return false;
                }
            }
            return true;
        }
        public bool GetHasItem()
        {
            for (var i = 0; i < count; ++i)
            {
                if (!items[i].GetIsEmpty())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 获取最多指定数量的物品
        /// </summary>
        public void GetItemWithMaxCount(List<ItemPair> result, int maxCount)
        {
            // maxCount is decremented only after an add, so with maxCount 0 or less the first
            // filled slot is still added. Example: maxCount 2 over slots a(3), empty, b(1), c(2)
            // yields a and b.
            for (var i = 0; i < count; ++i)
            {
                if (items[i].GetItemCount() > 0)
                {
                    result.Add(items[i]);
                    --maxCount;
                    if (maxCount <= 0)
                    {
                        return;
                    }
                }
            }
        }
        public void GetAllItemPair(List<ItemPair> result)
        {
            for (var i = 0; i < count; ++i)
            {
                // Only slots with a positive count are appended, and the list is not cleared
                // first.
                if (items[i].GetItemCount() > 0)
                {
                    result.Add(items[i]);
                }
            }
        }
    }
}
