// Stand-in for the Unity engine: uGUI components (graphics, buttons, toggles, input fields, scroll rects, the raycaster).
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : MonoBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;

        public Color color { get { return m_Color; } set { m_Color = value; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        /// <summary>Art does not ship: placeholders have no size to take.</summary>
        public void SetNativeSize() { }
    }

    /// <summary>Text is not drawn; its preferred size counts characters (half the font size wide each, rich-text tags left out).</summary>
    public class Text : Graphic
    {
        [SerializeField] private string m_Text = "";
        [SerializeField] private int m_FontSize = 14;

        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public float preferredWidth { get { return System.Text.RegularExpressions.Regex.Replace(m_Text, "<[^>]*>", "").Length * m_FontSize * 0.5f; } }
    }

    public class Image : Graphic
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
        public float preferredWidth { get { return Alive(m_Sprite) ? m_Sprite.rect.width : 0f; } }
    }

    public class RawImage : Graphic
    {
        [SerializeField] private Texture m_Texture;

        public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
    }

    public class Selectable : MonoBehaviour
    {
        [SerializeField] private bool m_Interactable = true;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [System.Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } }

        /// <summary>A click: onClick runs when the button is active and interactable.</summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            // Any pointer button clicks here. Unity's Button also returns early unless the left
            // button was used.
            if (isActiveAndEnabled && interactable)
            {
                onClick.Invoke();
            }
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] private bool m_IsOn;
        [SerializeField] private ToggleGroup m_Group;
        public ToggleEvent onValueChanged = new ToggleEvent();

        /// <summary>In a group the toggle that is on stays on, and turning one on turns the others off; onValueChanged runs on a change.</summary>
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                {
                    return;
                }
                m_IsOn = value;
                if (Alive(m_Group) && m_Group.isActiveAndEnabled && isActiveAndEnabled && (m_IsOn || !m_Group.AnyTogglesOn()))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this);
                }
                // A switch-off that the group refuses sends no callback in this stub. Unity still
                // invokes onValueChanged, with true.
                if (m_IsOn == value)
                {
                    onValueChanged.Invoke(m_IsOn);
                }
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // As with Button, any pointer button toggles here, while Unity's Toggle reacts to the
            // left button only.
            if (isActiveAndEnabled && interactable)
            {
                isOn = !isOn;
            }
        }

        private void OnEnable()
        {
            if (Alive(m_Group))
            {
                m_Group.m_Toggles.Add(this);
                if (m_IsOn)
                {
                    m_Group.NotifyToggleOn(this);
                }
            }
        }

        private void OnDisable() { m_Group?.m_Toggles.Remove(this); }
    }

    /// <summary>Its toggles may not be all off.</summary>
    public class ToggleGroup : MonoBehaviour
    {
        /// <summary>
        /// This stub has no allowSwitchOff, so a group always keeps one toggle on, as Unity does
        /// with its default of false.
        /// </summary>
        internal readonly List<Toggle> m_Toggles = new List<Toggle>();

        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle t in m_Toggles.ToArray())
            {
                if (t != toggle)
                {
                    t.isOn = false;
                }
            }
        }

        internal bool AnyTogglesOn() { return m_Toggles.Exists(t => t.isOn); }

        /// <summary>The group starts with its first toggle on if none is.</summary>
        private void Start()
        {
            if (!AnyTogglesOn() && m_Toggles.Count > 0)
            {
                m_Toggles[0].isOn = true;
            }
        }
    }

    public class InputField : Selectable
    {
        [SerializeField] private string m_Text = "";

        /// <summary>
        /// Setting text runs no onValueChanged in this stub. Unity's InputField sends it when the
        /// text changes.
        /// </summary>
        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    public class ScrollRect : MonoBehaviour
    {
        [SerializeField] private bool m_Horizontal = true;

        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
    }

    /// <summary>Hits the active graphics below it whose rectangle holds the pointer, topmost (last drawn) first.</summary>
    public class GraphicRaycaster : MonoBehaviour
    {
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Graphic[] graphics = GetComponentsInChildren<Graphic>();
            for (int i = graphics.Length - 1; i >= 0; i--)
            {
                Graphic g = graphics[i];
                if (g.isActiveAndEnabled && g.rectTransform.WorldRect().Contains(eventData.position))
                {
                    resultAppendList.Add(new RaycastResult { gameObject = g.gameObject });
                }
            }
        }
    }
}
