namespace Ixberex
{
    /// <summary>
    /// Handler of one native ad, returned by IAdsAdapter.GetNativeAdHandler.
    /// </summary>
    public interface INativeAdHandler
    {
    }
}
