using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// A tip the player dismisses by tapping it: m_CloseButton closes the panel on this object.
    /// </summary>
    public class TipsPanel : MonoBehaviour
    {
        [SerializeField]
        private Button m_CloseButton;

        void Awake()
        {
            m_CloseButton.onClick.AddListener(OnClickCloseButton);
        }

        private void OnClickCloseButton()
        {
            GetComponent<AbstractPanel>().CloseSelfPanel();
        }
    }
}
