using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Shows a native ad; the ad stand-in has it loaded at once.
    /// </summary>
    public class NativeAdView : MonoBehaviour
    {
        public void ShowAd(string resName, bool isFullScreen)
        {
            Log.i("NativeAdView: show {0}, full screen {1}", resName, isFullScreen);
            gameObject.SetActive(true);
        }
    }
}
