namespace Ixberex
{
    /// <summary>
    /// A social network user.
    /// </summary>
    public class UserInfoBase
    {
    }
}
