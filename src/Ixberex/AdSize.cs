namespace Ixberex
{
    /// <summary>
    /// Banner size passed to banner calls; no banner call in the game reads it.
    /// </summary>
    public class AdSize
    {
    }
}
