/*
 * Ties a UI Text to the language table: Awake registers for the switch event and fills the text,
 * SetKey refills it at once, and OnDestroy removes the listener.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Shows the language text of m_Key in the Text on this object, again after each language
    /// switch.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class AutoTranslation : MonoBehaviour
    {
        [SerializeField]
        private string m_Key;

        public void SetKey(string key)
        {
            m_Key = key;
            UpdateText();
        }

        void Awake()
        {
            TSingleton<EventSystem>.S.Register(SydaTia.Game.EventID.OnLanguageTableSwitchFinish, OnLanguageSwitch);
            UpdateText();
        }

        void OnDestroy()
        {
            // Without this, a later language switch would call into a destroyed object.
            TSingleton<EventSystem>.S.UnRegister(SydaTia.Game.EventID.OnLanguageTableSwitchFinish, OnLanguageSwitch);
        }

        private void OnLanguageSwitch(int key, params object[] args)
        {
            UpdateText();
        }

        private void UpdateText()
        {
            // A null or empty key leaves whatever text the Text already holds.
            if (!string.IsNullOrEmpty(m_Key))
            {
                GetComponent<Text>().text = TDLanguageTable.Get(m_Key);
            }
        }
    }
}
