using System;

namespace Ixberex
{
    /// <summary>
    /// Facebook access. This build has no Facebook SDK, so the player is never logged in: there is
    /// no self info, no friend scores, nothing is posted and an invite answers cancelled.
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
        /// callback(false): the invite was cancelled. OnFBRequestFinsh is sent only for a finished
        /// request, so nothing is sent.
        /// </summary>
        public void InviteFriends(Action<bool> callback)
        {
            callback(false);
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
