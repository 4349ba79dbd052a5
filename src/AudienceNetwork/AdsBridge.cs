/*
 * Declares the banner size choices, the callback delegate shapes for banner, interstitial, native
 * and rewarded video ads, and an internal settings contract. Each ad kind has a public pair of
 * delegates: one takes no argument and one takes an error string. It also has an internal pair
 * that puts an int uniqueId before those same arguments.
 */
namespace AudienceNetwork
{
    /// <summary>
    /// The underlying int values follow declaration order: BANNER_HEIGHT_50 is 0, BANNER_HEIGHT_90
    /// is 1 and RECTANGLE_HEIGHT_250 is 2.
    /// </summary>
    public enum AdSize : int
    {
        BANNER_HEIGHT_50,
        BANNER_HEIGHT_90,
        RECTANGLE_HEIGHT_250,
    }

    public delegate void FBAdViewBridgeCallback();
    public delegate void FBAdViewBridgeErrorCallback(string error);

    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);
    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);

    public delegate void FBInterstitialAdBridgeCallback();
    public delegate void FBInterstitialAdBridgeErrorCallback(string error);

    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);
    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);

    public delegate void FBNativeAdBridgeCallback();
    public delegate void FBNativeAdBridgeErrorCallback(string error);

    internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);
    internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);
    /// <summary>
    /// Unlike its neighbours, this reports a bool result rather than an error string, and it has no
    /// internal uniqueId form.
    /// </summary>
    public delegate void FBNativeAdHandlerValidationCallback(bool success);

    public delegate void FBRewardedVideoAdBridgeCallback();
    public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);

    internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);
    internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);

    /// <summary>
    /// Each settings entry point takes a single string, and the interface is only visible inside
    /// this assembly.
    /// </summary>
    internal interface IAdSettingsBridge
    {
        void addTestDevice(string deviceID);


        void setUrlPrefix(string urlPrefix);
    }
}
