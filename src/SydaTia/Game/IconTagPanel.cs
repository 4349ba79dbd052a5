/*
 * Shows the player's item icons in three tabs: valuable, collection and speciality. Each tab
 * belongs to a toggle whose array index is cast to IconType. OnUIInit loads the three item lists
 * from TDItemTable once, sets the long list's cell renderer and hooks each toggle so that turning
 * it on calls SwitchToggle with its index. SwitchToggle records the tab type and sets the row
 * count from that tab's list, and OnLongCellRenderer fills each row from the same list, looking up
 * ownership by item ID in JournayInfo. On open, the toggle for the last-used type is made
 * interactable and selected again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class IconTagPanel : BasePanel
    {
        [SerializeField]
        private Button m_CloseButton;
        [SerializeField]
        private UGridListView m_ListView;
        [SerializeField]
        private USimpleListView m_ListViewLong;
        [SerializeField]
        private Toggle[] m_Toogles;
        private IconType m_iconType;
        protected override void OnUIInit()
        {
            m_CloseButton.onClick.AddListener(OnCloseButtonClick);
            m_ItemList.Clear();
            m_AllNormalItems = TDItemTable.GetAllNormalCollections();
            m_AllSpecialItems = TDItemTable.GetAllSpecialItems();
            m_AllValuableItems = TDItemTable.GetAllValuableItems();

            m_ListViewLong.SetCellRenderer(OnLongCellRenderer);

            for (int i = 0; i < m_Toogles.Length; i++)
            {
                // Copies the loop index so each listener keeps its own toggle's index and not the
                // final value of i.
                int index = i;
                m_Toogles[i].onValueChanged.AddListener(
                    (bool result) =>
                    {
                        // Only a change to on triggers a switch; turning a toggle off does nothing
                        // here.
                        if (result)
                        {
                            SwitchToggle(index);
                        }
                    });
            }
            
        }

        protected void SwitchToggle(int index)
        {
            
            // Toggle indices must match IconType's integer values, because the same index both
            // picks the type and indexes m_Toogles.
            IconType type = (IconType) index;
            // If the toggle was off, setting isOn fires its listener, which calls SwitchToggle
            // again with the same index. In that inner call the toggle is already on, so the chain
            // stops there.
            m_Toogles[index].isOn = true;
            m_iconType = type;

            switch (m_iconType)
            {

                case IconType.VALUABLE:
                    // The row count comes from the list that matches m_iconType.
                    // OnLongCellRenderer reads that same list, so every row index stays in range.
                    m_ListViewLong.SetDataCount(m_AllValuableItems.Count);
                    break;
                case IconType.COLLECTION:
                    m_ListViewLong.SetDataCount(m_AllNormalItems.Count);
                    break;
                case IconType.SPECIALITY:
                    m_ListViewLong.SetDataCount(m_AllSpecialItems.Count);
                    break;
                // Any other IconType value leaves the row count unchanged.
                default:
                    break;

            }
        }

        void OnLongCellRenderer(Transform root,int index)
        {
            IconTagLongItem item = root.GetComponent<IconTagLongItem>();
                // Picks the list by the same m_iconType that SwitchToggle used to set the row
                // count.
                switch (m_iconType)
                {

                    case IconType.VALUABLE:
                    {
                        TDItem data = m_AllValuableItems[index];
                        bool isOwned = DataClassHandler<JournayInfo>.data.IsIconOwned(data.id);
                        item.SetItemData(this, data, isOwned);
                        break;
                    }
                    case IconType.COLLECTION:
                    {
                        TDItem data = m_AllNormalItems[index];
                        bool isOwned = DataClassHandler<JournayInfo>.data.IsIconOwned(data.id);
                        item.SetItemData(this, data, isOwned);
                        break;
                    }
                    case IconType.SPECIALITY:
                    {
                        TDItem data = m_AllSpecialItems[index];
                        bool isOwned = DataClassHandler<JournayInfo>.data.IsIconOwned(data.id);
                        item.SetItemData(this, data, isOwned);
                        break;
                    }
                    default:
                        break;
                }
        }

        protected override void OnPanelOpen(params object[] args)
        {
            // m_iconType keeps its value between openings, so the panel reopens on the last tab
            // shown. On the first open it uses the IconType with value 0.
            SetToggleEnableState(m_Toogles[(int) m_iconType], true);
            SwitchToggle((int) m_iconType);
        }

        private void SetToggleEnableState(Toggle root, bool enable)
        {
            var logo = UIFinder.Find<Image>(root.transform, "Lockbg");
            root.interactable = enable;
        }

        private List<TDItem> m_AllSpecialItems = new List<TDItem>();
        private List<TDItem> m_AllNormalItems = new List<TDItem>();
        private List<TDItem> m_AllValuableItems = new List<TDItem>();
        private List<TDItem> m_ItemList = new List<TDItem>();
        /// <summary>
        /// Fills a grid cell from m_ItemList by index and checks ownership the same way as the long
        /// rows.
        /// </summary>
        void OnCellRenderer(Transform root, int index)
        {
            TDItem data = m_ItemList[index];
            bool isOwned = DataClassHandler<JournayInfo>.data.IsIconOwned(data.id);
            IconTagItem item = root.GetComponent<IconTagItem>();
            item.SetItemData(this, data, isOwned);
        }

        private void OnCloseButtonClick()
        {
            CloseSelfPanel();
        }
    }
}
