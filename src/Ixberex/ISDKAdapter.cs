/*
 * Defines the ad adapter contract, which extends ISDKAdapter and picks each ad by a string name.
 * It covers showing, hiding, preloading and positioning ads, readiness and state queries, and
 * handler lookup. A separate banner handler contract reports the banner size in pixels.
 */
using UnityEngine;

namespace Ixberex
{
    public interface IAdsAdapter : ISDKAdapter
    {
        void InitAllAdData();
        /// <summary>
        /// The x and y offsets default to 0 when a caller omits them, here and in ShowBannerAd.
        /// </summary>
        void SetBannerPosition(string name, AdPosition position, int x = 0, int y = 0);
        void ShowBannerAd(string name, AdSize size, AdPosition position, int x = 0, int y = 0);
        void HideBannerAd(string name);
        bool ShowInterstitialAd(string name);
        bool ShowRewardedVideoAd(string name, string rewardID);
        void PreloadInterstitialAd(string name);
        void PreloadRewardedVideoAd(string name);
        bool IsBannerAdReady(string name);
        bool IsNativeAdReady(string name);
        bool IsInterstitialAdReady(string name);
        bool IsRewardedVideoAdReady(string name);
        AdState GetBannerAdState(string name);
        AdState GetNativeBannerAdState(string name);
        AdState GetInterstitialAdState(string name);
        AdState GetRewardVideoAdState(string name);
        /// <summary>
        /// The returned handler is where the banner's pixel size can be read through
        /// GetBannerSizeInPixel.
        /// </summary>
        IBannerHandler GetActiveBannerHandler(string name);
        INativeAdHandler GetNativeAdHandler(string name);
    }

    public interface IBannerHandler
    {
        Vector2 GetBannerSizeInPixel();
    }
}
