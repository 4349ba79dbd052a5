using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Plays defaultClickSound when the Button on this object is clicked.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class SoundButton : MonoBehaviour
    {
        public static string defaultClickSound { get; set; }

        void Awake()
        {
            GetComponent<Button>().onClick.AddListener(OnClick);
        }

        private void OnClick()
        {
            TMonoSingleton<AudioMgr>.S.PlaySound(defaultClickSound);
        }
    }
}
