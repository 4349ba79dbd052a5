using System;
using System.Collections.Generic;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    /// <summary>
    /// One bag row: a warehouse stack with its icon, name and count. A click picks its item.
    /// </summary>
    public class BagItemCell : UListItemView
    {
        [SerializeField]
        private Image m_IconImage;

        [SerializeField]
        private Text m_NameLabel;

        [SerializeField]
        private Text m_CountLabel;

        [SerializeField]
        private Button m_Button;

        private BagPanel m_Panel;
        private ItemPair m_Item;

        private void Awake()
        {
            // Added once, so recycled cells do not stack handlers.
            m_Button.onClick.AddListener(OnClickCell);
        }

        public void SetData(BagPanel panel, ItemPair item)
        {
            m_Panel = panel;
            m_Item = item;
            TDItem data = TDItemTable.GetData(item.GetItemID());
            m_IconImage.sprite = panel.FindSprite(data.icon);
            m_NameLabel.text = data.GetName();
            m_CountLabel.text = item.GetItemCount().ToString();
        }

        private void OnClickCell()
        {
            m_Panel.SelectItem(m_Item.GetItemID());
        }
    }

    /// <summary>
    /// Lists the warehouse items of one type for the player to pick from. The pick is written into
    /// the adapter's ItemPair, and the adapter's callback runs when the panel closes, picked or
    /// not (the pair then stays at id 0).
    /// </summary>
    public class BagPanel : BasePanel
    {
        public class Adapter
        {
            private ItemType m_ItemType;
            private ItemPair m_ItemPair;
            private Action m_OnSelect;

            public Adapter(ItemType itemType, ItemPair itemPair, Action onSelect)
            {
                m_ItemType = itemType;
                m_ItemPair = itemPair;
                m_OnSelect = onSelect;
            }

            public ItemType itemType
            {
                get { return m_ItemType; }
            }

            /// <summary>
            /// A pick is one unit of the item.
            /// </summary>
            public void Select(int itemID)
            {
                m_ItemPair.SetItemID(itemID);
                m_ItemPair.SetItemCount(1);
            }

            public void Finish()
            {
                m_OnSelect();
            }
        }

        [SerializeField]
        private USimpleListView m_ItemListView;

        [SerializeField]
        private Button m_CloseButton;

        private Adapter m_Adapter;
        private List<ItemPair> m_Items = new List<ItemPair>();

        protected override void OnUIInit()
        {
            m_CloseButton.onClick.AddListener(CloseSelfPanel);
            m_ItemListView.SetCellRenderer(OnCellRenderer);
        }

        /// <summary>
        /// args[0] is the Adapter. Only stacks with a count and an item row of the adapter's type
        /// are listed.
        /// </summary>
        protected override void OnPanelOpen(params object[] args)
        {
            m_Adapter = args[0] as Adapter;
            m_Items.Clear();
            List<ItemPair> wareHouse = DataClassHandler<ItemDB>.data.GetWareHouseItems();
            for (int i = 0; i < wareHouse.Count; ++i)
            {
                TDItem data = TDItemTable.GetData(wareHouse[i].GetItemID());
                if (data != null && data.GetItemType() == m_Adapter.itemType && wareHouse[i].GetItemCount() > 0)
                {
                    m_Items.Add(wareHouse[i]);
                }
            }
            m_ItemListView.SetDataCount(m_Items.Count);
        }

        public void SelectItem(int itemID)
        {
            m_Adapter.Select(itemID);
            CloseSelfPanel();
        }

        protected override void OnClose()
        {
            m_Adapter.Finish();
        }

        private void OnCellRenderer(Transform root, int index)
        {
            root.GetComponent<BagItemCell>().SetData(this, m_Items[index]);
        }
    }
}
