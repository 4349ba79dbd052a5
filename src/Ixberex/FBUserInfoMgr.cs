namespace Ixberex
{
    /// <summary>
    /// The Facebook friends of the player.
    /// </summary>
    public class FBUserInfoMgr
    {
        /// <summary>
        /// The friend with the lowest score above the given one; null, since no friend is known
        /// while not logged in.
        /// </summary>
        public UserInfoBase GetNextUserInfoBeyondScore(int score)
        {
            return null;
        }
    }
}
