// Stand-in for the MoPub ads SDK: every ad loads at once and a shown ad closes at once; no network.
using System;

public enum MoPubAdPosition
{
    TopLeft,
    TopCenter,
    TopRight,
    Centered,
    BottomLeft,
    BottomCenter,
    BottomRight
}

public class MoPub
{
    public static void createBanner(string adUnitId, MoPubAdPosition position)
    {
        MoPubManager.AdLoaded(50f);
    }

    public static void destroyBanner(string adUnitId)
    {
        Console.WriteLine("[MoPub] banner removed " + adUnitId);
    }

    public static void showBanner(string adUnitId, bool shouldShow)
    {
        Console.WriteLine("[MoPub] banner " + adUnitId + (shouldShow ? " shown" : " hidden"));
    }

    public static void requestInterstitialAd(string adUnitId, string keywords = "")
    {
        MoPubManager.InterstitialLoaded(adUnitId);
    }

    public static void showInterstitialAd(string adUnitId)
    {
        Console.WriteLine("[MoPub] interstitial shown " + adUnitId);
        MoPubManager.InterstitialDismissed(adUnitId);
    }

#if UNITY_ANDROID
    public static void requestRewardedVideo(string adUnitId)
    {
        MoPubManager.RewardedVideoLoaded(adUnitId);
    }

    public static void showRewardedVideo(string adUnitId)
    {
        Console.WriteLine("[MoPub] rewarded video shown " + adUnitId);
        MoPubManager.RewardedVideoPlayed(adUnitId);
    }
#endif
}
