using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// The Facebook friends known from the last rank refresh.
    /// </summary>
    public class FBUserInfoMgr
    {
        private List<UserInfoBase> m_Friends = new List<UserInfoBase>();

        /// <summary>
        /// The friend with the lowest score above the given one, or null when nobody is above it.
        /// </summary>
        public UserInfoBase GetNextUserInfoBeyondScore(int score)
        {
            UserInfoBase next = null;
            foreach (var friend in m_Friends)
            {
                if (friend.score > score && (next == null || friend.score < next.score))
                {
                    next = friend;
                }
            }
            return next;
        }
    }
}
