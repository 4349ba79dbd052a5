using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Both audio setters act on all video ads at once, so volume cannot be set for a single
    /// placement here.
    /// </summary>
    public interface IMobileAdsClient
    {
        // Initializes the Google Mobile Ads SDK.
        void Initialize(string appId);

        // Sets the volume for all video ads.
        // A value of 1 is full volume a value of 0 is no sound.
        // This value must be between 0 and 1 (inclusive).
        void SetApplicationVolume(float volume);

        // Sets the application muted for all video ads.
        void SetApplicationMuted(bool muted);
    }
}
