using System;

namespace Ixberex
{
    /// <summary>
    /// Facebook access. This build has no Facebook SDK, so the player is never logged in: there is
    /// no self info, no friend scores, nothing is posted and an invite answers cancelled (a test
    /// may make it answer finished).
    /// </summary>
    public class FacebookSocialAdapter : TSingleton<FacebookSocialAdapter>
    {
        private FBUserInfoMgr m_FBUserInfoMgr = new FBUserInfoMgr();

        public FBUserInfoMgr fbUserInfoMgr
        {
            get { return m_FBUserInfoMgr; }
        }

        /// <summary>
        /// Null while not logged in.
        /// </summary>
        public UserInfoBase selfUserInfo
        {
            get { return null; }
        }

        public void Init()
        {
            Log.i("Init[FacebookSocialAdapter]: not logged in");
        }

        /// <summary>
        /// Set only by tests: while false, as it always is in the game, the Facebook stand-in
        /// answers every friend request cancelled.
        /// </summary>
        public static bool testRequestsFinish;

        /// <summary>
        /// callback(finished) with the Facebook answer; a finished request is also sent as
        /// SDKEventID.OnFBRequestFinsh.
        /// </summary>
        public void InviteFriends(Action<bool> callback)
        {
            bool finished = testRequestsFinish;
            callback(finished);
            if (finished)
            {
                TSingleton<EventSystem>.S.Send(SDKEventID.OnFBRequestFinsh);
            }
        }

        /// <summary>
        /// Not logged in, so no score is posted.
        /// </summary>
        public void PostScore(int score)
        {
        }

        /// <summary>
        /// Not logged in, so there are no friend scores to fetch.
        /// </summary>
        public void RefreshRankScore(int count)
        {
        }
    }
}
