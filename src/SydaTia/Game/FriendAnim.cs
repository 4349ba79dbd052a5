/*
 * Drives the visiting-friend figure. It shows or hides itself from the current friend event in
 * FriendsInfo, rechecks on every OnFriendStateChange broadcast, and sets ImageSpriteAnim frames
 * from the friend's config row. Before a feed ID is set, a click opens the bag on specialty items
 * so the player can feed the friend. After that, a click types a random chat line in a bubble.
 * m_FriendEvent and m_ItemPair are shared between the click handler and the bag callback.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;
using DG.Tweening;

namespace SydaTia.Game
{
    public class FriendAnim : MonoBehaviour
    {
        [SerializeField]
        private ImageSpriteAnim m_ImageAnim;

        [SerializeField]
        private Button m_Button;

        [SerializeField]
        private Image m_ChatBg;

        [SerializeField]
        private Text m_ChatText;

        private FriendVisitEvent m_FriendEvent;

        private ItemPair m_ItemPair;

        private bool m_IsShowMsg;

        #region MonoBehaviour
        void Awake()
        {
            if (m_ImageAnim == null)
            {
                m_ImageAnim = GetComponent<ImageSpriteAnim>();
            }
            m_Button.onClick.AddListener(OnClickSelf);
            TSingleton<EventSystem>.S.Register(EventID.OnFriendStateChange, UpdateFriendEvent);
            // Called once directly so visibility and animation match the data before any event
            // arrives.
            UpdateFriendEvent(0);
        }

        void OnDestroy()
        {
            // Unregistering keeps the event system from calling into this destroyed component.
            TSingleton<EventSystem>.S.UnRegister(EventID.OnFriendStateChange, UpdateFriendEvent);
        }
        #endregion

        private void UpdateFriendEvent(int key, params object[] args)
        {
            m_FriendEvent = DataClassHandler<FriendsInfo>.data.GetCurrentEvent();
            // A missing event or a friend ID of 0 or below means no friend is visiting.
            if(m_FriendEvent == null || m_FriendEvent.GetFriendID() <= 0)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
                UpdateAnim();
            }
            
        }

        private void OnClickSelf()
        {
            if(m_FriendEvent == null || m_FriendEvent.GetFriendID() <= 0)
            {
                return;
            }

            if (m_FriendEvent.GetFeedID() > 0)
            {
                ShowMoodState();
            }
            else
            {
                m_ItemPair = new ItemPair();
                // The bag panel gets m_ItemPair and OnItemSelectCallback, and the callback reads
                // the chosen item ID back from that same pair.
                BagPanel.Adapter adapter = new BagPanel.Adapter(ItemType.SPECIALTY, m_ItemPair, OnItemSelectCallback);
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.BagPanel, adapter);
            }           
        }

        void OnItemSelectCallback()
        {
            // An item ID of 0 or below means nothing was chosen, so no feed is set and no stock is
            // taken.
            if(m_ItemPair.GetItemID() <= 0)
            {
                return;
            }

            m_FriendEvent.SetFeedID(m_ItemPair.GetItemID());
            // Takes one unit of the fed item out of the warehouse.
            DataClassHandler<ItemDB>.data.SubWareHouseItemCount(m_ItemPair.GetItemID(), 1, true);
        }

        private void ShowMoodState()
        {
            // Blocks overlapping bubbles until OnChatAnimFinish clears the flag.
            if(m_IsShowMsg)
            {
                return;
            }
            m_IsShowMsg = true;
            m_ChatBg.gameObject.SetActive(true);
            ShowFriendLabel();
        }

        void ShowFriendLabel()
        {
            int res = RandomHelper.Range(1, 9);
            PlayLabelAnim(TDLanguageTable.Get(string.Format("Friend_Chat_{0}", res)));
        }

        void PlayLabelAnim(string MsgLabel)
        {
            m_ChatText.text = string.Empty;
            // Types the line at 0.2 s per character, holds 1 s, then hides the bubble. A
            // 10-character line takes 2 s plus 1 s.
            DOTween.Sequence().Append(m_ChatText.DOText(MsgLabel, MsgLabel.Length * 0.2f)).AppendInterval(1f).OnComplete(OnChatAnimFinish);
        }

        void OnChatAnimFinish()
        {
            m_ChatBg.gameObject.SetActive(false);
            m_IsShowMsg = false;
        }

        private void UpdateAnim()
        {
            TDFriends data = TDFriendsTable.GetData(m_FriendEvent.GetFriendID());
            if (data == null)
            {
                Log.e("Invalid Config for Friend.");
                gameObject.SetActive(false);
                return;
            }

            // Frame names count up from firstFrame. With spritesName "a", frameCount 3 and
            // firstFrame 5, this gives a_5, a_6 and a_7.
            string[] names = new string[data.frameCount];
            for (int i = 0; i < names.Length; ++i)
            {
                names[i] = string.Format("{0}_{1}", data.spritesName, i + data.firstFrame);
            }

            // animSpeed is in hundredths of a second per frame, so 25 becomes 0.25 s. It is set
            // first because only the two later setters rebuild the animation and post its timer.
            m_ImageAnim.frameDuration = data.animSpeed / 100f;
            m_ImageAnim.spriteNames = names;
            m_ImageAnim.spriteDataRes = data.spriteData;
        }
    }
}
