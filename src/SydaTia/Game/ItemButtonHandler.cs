using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    /// <summary>
    /// One bag slot button. It shows the slot's item icon, drawn at the given scale, and its count;
    /// a click opens the bag panel for the slot's item type and puts the picked unit into the slot,
    /// the old contents going back to the warehouse. A locked bag cannot be changed.
    /// </summary>
    public class ItemButtonHandler : MonoBehaviour
    {
        [SerializeField]
        private Button m_Button;

        [SerializeField]
        private Image m_IconImage;

        [SerializeField]
        private Text m_CountLabel;

        private ItemBag m_Bag;
        private ItemPair m_ItemPair;
        private ItemType m_ItemType;
        private ItemPair m_SelectPair;

        private void Awake()
        {
            m_Button.onClick.AddListener(OnClickButton);
        }

        public void SetItemPair(TablePage page, ItemBag bag, ItemPair itemPair, ItemType itemType, float iconScale)
        {
            m_Bag = bag;
            m_ItemPair = itemPair;
            m_ItemType = itemType;

            bool hasItem = !itemPair.GetIsEmpty();
            m_IconImage.gameObject.SetActive(hasItem);
            m_CountLabel.gameObject.SetActive(hasItem);
            if (hasItem)
            {
                // Sprites are found through the panel that hosts the page.
                m_IconImage.sprite = page.GetComponentInParent<AbstractPanel>().FindSprite(TDItemTable.GetData(itemPair.GetItemID()).icon);
                m_IconImage.transform.localScale = Vector3.one * iconScale;
                m_CountLabel.text = itemPair.GetItemCount().ToString();
            }
        }

        private void OnClickButton()
        {
            if (m_Bag.GetIsLock())
            {
                return;
            }
            m_SelectPair = new ItemPair();
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.BagPanel, new BagPanel.Adapter(m_ItemType, m_SelectPair, OnItemSelectCallback));
        }

        /// <summary>
        /// An item id of 0 means the bag was closed without a pick.
        /// </summary>
        private void OnItemSelectCallback()
        {
            if (m_SelectPair.GetItemID() <= 0)
            {
                return;
            }
            ItemPair wareHouse = DataClassHandler<ItemDB>.data.FindWareHouseItemPair(m_SelectPair.GetItemID());
            TSingleton<GameplayMgr>.S.itemMgr.ExchangeItem2Bag(m_ItemPair, wareHouse, m_SelectPair.GetItemCount());
        }
    }
}
