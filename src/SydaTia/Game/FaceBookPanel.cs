/*
 * Wires the invite button on init so each click asks the Facebook social adapter singleton to
 * invite friends, with InviteFriendEvent as the callback that receives a bool result.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class FaceBookPanel : AbstractPanel
    {
        [SerializeField]
        private Button m_InviteButton;

        protected override void OnUIInit()
        {
            m_InviteButton.onClick.AddListener(OnInviteButtonClick);
        }

        void OnInviteButtonClick()
        {
            TSingleton<FacebookSocialAdapter>.S.InviteFriends(InviteFriendEvent);
        }

        void InviteFriendEvent(bool result)
        {
        }
    }
}
