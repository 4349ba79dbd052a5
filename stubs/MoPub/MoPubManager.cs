// Stand-in for the MoPub SDK's event receiver: it raises each SDK event on the next frame, as native callbacks arrive.
using System;
using System.Collections.Generic;
using UnityEngine;

public class MoPubManager : MonoBehaviour
{
    public class RewardedVideoData
    {
        public string adUnitId;
    }

    public static event Action<float> onAdLoadedEvent;
    public static event Action<string> onAdFailedEvent;
    public static event Action<string> onAdClickedEvent;
    public static event Action<string> onInterstitialLoadedEvent;
    public static event Action<string> onInterstitialFailedEvent;
    public static event Action<string> onInterstitialClickedEvent;
    public static event Action<string> onInterstitialDismissedEvent;
#if UNITY_ANDROID
    public static event Action<string> onRewardedVideoLoadedEvent;
    public static event Action<string> onRewardedVideoFailedEvent;
    public static event Action<string> onRewardedVideoClickedEvent;
    public static event Action<string> onRewardedVideoClosedEvent;
    public static event Action<string> onRewardedVideoLeavingApplicationEvent;
    public static event Action<RewardedVideoData> onRewardedVideoReceivedRewardEvent;
    public static event Action<string> onRewardedVideoShownEvent;
#endif

    private static readonly Queue<Action> s_Pending = new Queue<Action>();
    private static MoPubManager s_Instance;

    private static void Post(Action callback)
    {
        if (s_Instance == null)
        {
            s_Instance = new GameObject("MoPubManager").AddComponent<MoPubManager>();
        }
        s_Pending.Enqueue(callback);
    }

    private void Update()
    {
        // Events raised by these callbacks (a reload after a close) run in the same frame.
        while (s_Pending.Count > 0)
        {
            s_Pending.Dequeue()();
        }
    }

    internal static void AdLoaded(float height)
    {
        Post(() => onAdLoadedEvent?.Invoke(height));
    }

    internal static void InterstitialLoaded(string adUnitId)
    {
        Post(() => onInterstitialLoadedEvent?.Invoke(adUnitId));
    }

    internal static void InterstitialDismissed(string adUnitId)
    {
        Post(() => onInterstitialDismissedEvent?.Invoke(adUnitId));
    }

#if UNITY_ANDROID
    internal static void RewardedVideoLoaded(string adUnitId)
    {
        Post(() => onRewardedVideoLoadedEvent?.Invoke(adUnitId));
    }

    /// <summary>
    /// A shown video plays to its end: shown, rewarded, then closed.
    /// </summary>
    internal static void RewardedVideoPlayed(string adUnitId)
    {
        Post(() =>
        {
            onRewardedVideoShownEvent?.Invoke(adUnitId);
            onRewardedVideoReceivedRewardEvent?.Invoke(new RewardedVideoData { adUnitId = adUnitId });
            onRewardedVideoClosedEvent?.Invoke(adUnitId);
        });
    }
#endif
}
