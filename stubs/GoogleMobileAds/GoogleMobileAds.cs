// Stand-in for the Google Mobile Ads classes that the game's ad interfaces name; nothing calls them.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : System.EventArgs
    {
    }

    public class CustomNativeEventArgs : System.EventArgs
    {
    }
}
