/*
 * Models a bag made of three ItemCells, for food, lucky and prop items, plus a lock flag. Its
 * queries ask each cell in turn, and changes mark the ItemMgr recorder dirty.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    public class ItemBag : DataDirtyHandler
    {
        protected ItemCell m_FoodCell;
        public ItemCell foodCell
        {
            get { return m_FoodCell; }
            set { m_FoodCell = value; }
        }
        protected ItemCell m_LuckyCell;
        public ItemCell luckyCell
        {
            get { return m_LuckyCell; }
            set { m_LuckyCell = value; }
        }
        protected ItemCell m_PropCell;
        public ItemCell propCell
        {
            get { return m_PropCell; }
            set { m_PropCell = value; }
        }
        public bool m_Lock = false;

        /// <summary>
        /// Leaves the three cells null, so they must be assigned before GetHasItem, GetAllItemPair
        /// or CheckHasItem is called.
        /// </summary>
        public ItemBag()
        {
            this.SetDirtyRecorder(ItemMgr.dataDirtyRecorder);
        }

        public ItemBag(bool table)
        {
            this.SetDirtyRecorder(ItemMgr.dataDirtyRecorder);
            // A table bag gets 2 food, 2 lucky and 4 prop slots; any other bag gets 1, 1 and 2.
            if (table)
            {
                m_FoodCell = new ItemCell(2);
                m_LuckyCell = new ItemCell(2);
                m_PropCell = new ItemCell(4);
            }
            else
            {
                m_FoodCell = new ItemCell(1);
                m_LuckyCell = new ItemCell(1);
                m_PropCell = new ItemCell(2);
            }
        }
        public bool GetIsEmpty()
        {
            return !GetHasItem();
        }
        public bool GetHasItem()
        {
            return m_FoodCell.GetHasItem() || m_LuckyCell.GetHasItem() || m_PropCell.GetHasItem();
        }
        public bool GetIsLock()
        {
            return m_Lock;
        }
        public void SetIsLock(bool isLock)
        {
            m_Lock = isLock;
            SetDataDirty();
        }
        public void GetAllItemPair(List<ItemPair> result)
        {
            // Appends to the caller's list without clearing it, in the order food, lucky, prop.
            m_FoodCell.GetAllItemPair(result);
            m_LuckyCell.GetAllItemPair(result);
            m_PropCell.GetAllItemPair(result);
        }
        public bool CheckHasItem(int itemID)
        {
            // Checks prop first, then lucky, then food, and stops at the first hit.
            return m_PropCell.CheckHasItem(itemID) || m_LuckyCell.CheckHasItem(itemID) || m_FoodCell.CheckHasItem(itemID);
        }
    }
}
