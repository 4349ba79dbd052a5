using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Root object of the UI; the panels are placed under panelRoot.
    /// </summary>
    public class UIRoot : MonoBehaviour
    {
        public Transform panelRoot { get; private set; }

        void Awake()
        {
            panelRoot = new GameObject("PanelRoot").transform;
            panelRoot.SetParent(transform, false);
        }
    }
}
