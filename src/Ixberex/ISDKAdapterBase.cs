namespace Ixberex
{
    /// <summary>
    /// Base of the SDK adapter interfaces, such as IAdsAdapter.
    /// </summary>
    public interface ISDKAdapter
    {
    }
}
