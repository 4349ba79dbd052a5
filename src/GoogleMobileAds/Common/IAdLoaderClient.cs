using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Results arrive only through the two events, because LoadAd returns nothing. Subscribe before
    /// calling it.
    /// </summary>
    public interface IAdLoaderClient
    {
        // Raised when a custom native template ad is loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Raised when an ad is not available or could not be loaded.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Calls the loadAd() method of the ad loader.
        void LoadAd(AdRequest request);
    }
}
