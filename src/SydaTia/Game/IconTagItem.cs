/*
 * Grid cell that shows an item icon, with a mask over it when the item is not owned. The parent
 * panel supplies the sprite by the item's icon name.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;


namespace SydaTia.Game
{
    public class IconTagItem : UListItemView
    {
        [SerializeField]
        private Image m_IconImage;
        [SerializeField]
        private Image m_MaskImage;

        private AbstractPanel m_Parent;
        private TDItem m_Item;

        private bool m_IsOwned;

        /// <summary>
        /// Each call stores the values and redraws at once. The parent must be set, because
        /// UpdateUI finds the sprite through it.
        /// </summary>
        public void SetItemData(AbstractPanel parent, TDItem item,bool isOwned)
        {
            m_Parent = parent;
            m_Item = item;
            m_IsOwned = isOwned;
            UpdateUI();
        }

        void UpdateUI()
        {
            if (!m_IsOwned)
            {
                m_MaskImage.gameObject.SetActive(true);
            }
            else
            {
                m_MaskImage.gameObject.SetActive(false);
            }

            m_IconImage.sprite = m_Parent.FindSprite(m_Item.icon);
        }
    }
}
