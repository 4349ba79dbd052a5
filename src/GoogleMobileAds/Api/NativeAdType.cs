/*
 * Lists the native ad formats; the only one declared is CustomTemplate, with value 0.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate,
    }
}
