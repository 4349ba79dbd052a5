namespace Ixberex
{
    /// <summary>
    /// A social network user with the score posted for the rank.
    /// </summary>
    public class UserInfoBase
    {
        public string name;
        public int score;
    }
}
