/*
 * Shows items that were received, optionally from a friend. ShowReceiveItemPanel opens the panel
 * with a sender ID and an IDCounter array. OnPanelOpen passes them on to set the sender label and
 * fill a fixed set of icon slots.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class ReceiveItemPanel : BasePanel
    {
        [SerializeField]
        private Text m_SenderLabel;

        [SerializeField]
        private Image[] m_ItemIcons;

        [SerializeField] 
        private Text[] m_ItemCountLabel;

        /// <summary>
        /// The open arguments are positional, and OnPanelOpen reads them in this order: args[0] is
        /// the sender ID as an int and args[1] is the items array.
        /// </summary>
        public static void ShowReceiveItemPanel(int senderID, IDCounter[] items)
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.ReceiveItemPanel,senderID,items);
        }
        
        protected override void OnPanelOpen(params object[] args)
        {
            UpdateSenderIcon((int)args[0]);
            UpdateItemsIcon(args[1] as IDCounter[]);
        }
        

        protected void UpdateSenderIcon(int sender)
        {
            // A sender ID of zero or less, or an unknown sender, hides the label; a known one shows
            // it.
            if (sender <= 0)
            {
                m_SenderLabel.gameObject.SetActive(false);
                return;
            }
            TDFriends playmate = TDFriendsTable.GetData(sender);
            if (playmate == null)
            {
                m_SenderLabel.gameObject.SetActive(false);
                return;
            }

            m_SenderLabel.gameObject.SetActive(true);
            // The label text is the TIPS_FRIEND_GIFT language entry formatted with the friend's
            // name.
            m_SenderLabel.text = TDLanguageTable.GetFormat("TIPS_FRIEND_GIFT",playmate.GetFriendName());
        }

        protected void UpdateItemsIcon(IDCounter[] items)
        {
            // A null array returns early and leaves the slots as they were after the last open.
            if (items == null)
            {
                return;
            }

            var len = 0;
            if (items != null)
            {
                len = items.Length;
            }
            // Slots below the item count are shown with an icon and a count; the rest are hidden.
            // For example, 2 items in 4 slots shows slots 0 and 1 and hides slots 2 and 3. Items
            // beyond the slot count are not shown, and m_ItemCountLabel needs at least as many
            // entries as m_ItemIcons.
            for (int i=0;i<m_ItemIcons.Length;i++)
            {
                if (i >= len)
                {
                    m_ItemIcons[i].gameObject.SetActive(false);
                    m_ItemCountLabel[i].gameObject.SetActive(false);
                }
                else
                {
                    m_ItemIcons[i].gameObject.SetActive(true);
                    m_ItemCountLabel[i].gameObject.SetActive(true);
                    var tdItem = TDItemTable.GetData(items[i].id);
                    m_ItemIcons[i].sprite = FindSprite(tdItem.icon);
                    m_ItemCountLabel[i].text = items[i].count.ToString();
                }
            }
        }
    }
}
