/*
 * List row for one item in the icon tag panel. It shows the item's icon from the parent panel's
 * sprites and puts the item's name in the describe label. It clears the name label and shows the
 * mask when the item is not owned.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;


namespace SydaTia.Game
{
    public class IconTagLongItem : UListItemView
    {
        [SerializeField]
        private Button m_Button;
        [SerializeField]
        private Image m_ButtonImage;
        [SerializeField]
        private Text m_NameLabel;
        [SerializeField]
        private Text m_DescribeLabel;
        [SerializeField]
        private Image m_IconImage;
        [SerializeField]
        private Text m_CountLabel;
        [SerializeField]
        private GameObject m_SelectTag;
        [SerializeField] 
        private Image m_MaskImage;
        private IconTagPanel m_Parent;
        private TDItem m_Item;
        private BagPanel.Adapter m_Adapter;
        private bool m_IsOwned;

        /// <summary>
        /// Stores the values and redraws at once from them. The parent must be set, because the
        /// icon sprite is found through it.
        /// </summary>
        public void SetItemData(IconTagPanel parent, TDItem item ,bool isOwned)
        {
            m_Parent = parent;
            m_Item = item;
            m_IsOwned = isOwned;
            UpdateUI();
        }

        void UpdateUI()
        {
            m_IconImage.sprite = m_Parent.FindSprite(m_Item.icon);
            // The item's name goes into m_DescribeLabel, and m_NameLabel is set to an empty
            // string.
            m_DescribeLabel.text = m_Item.GetName();
            m_NameLabel.text = string.Empty;
            if (!m_IsOwned)
            {
                m_MaskImage.gameObject.SetActive(true);
            }
            else
            {
                m_MaskImage.gameObject.SetActive(false);
            }
        }
    }
}
