using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Shows a native ad; the ad stand-in has it loaded at once. Its close button closes the panel
    /// that shows it.
    /// </summary>
    public class NativeAdView : MonoBehaviour
    {
        [SerializeField] private Button m_CloseButton;

        private void Awake()
        {
            m_CloseButton.onClick.AddListener(() => GetComponentInParent<AbstractPanel>().CloseSelfPanel());
        }

        public void ShowAd(string resName, bool isFullScreen)
        {
            Log.i("NativeAdView: show {0}, full screen {1}", resName, isFullScreen);
            gameObject.SetActive(true);
        }
    }
}
