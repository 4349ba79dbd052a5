/*
 * Settings panel with one sound toggle and a row of language toggles. Language toggles map by
 * position to the serialized arrays, so toggle i pairs m_SupportLanguagePrefix[i] with
 * m_SupportLanguage[i], and the current toggle is found by matching I18Mgr's prefix. The sound
 * toggle sets music and sound on AudioMgr together and starts on only when both are enabled.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class SettingPanel : AbstractPanel 
	{
		[SerializeField]
		Toggle m_SoundToggle;
		[SerializeField]
		Button m_CloseButton;
		[SerializeField]
		Toggle[] m_LanguageToggles;
		[SerializeField]
		string[] m_SupportLanguagePrefix;
		[SerializeField]
		SystemLanguage[] m_SupportLanguage;

		public bool isSoundOn{
			get{
				return TMonoSingleton<AudioMgr>.S.isMusicEnable && TMonoSingleton<AudioMgr>.S.isSoundEnable;
			}
		}

		/// <summary>
		/// Linear search over the prefixes; returns -1 when the key is not listed, and then every
		/// language toggle starts off in OnUIInit.
		/// </summary>
		public int Language2ToggleIndex(string key)
		{
			for (int i = 0; i < this.m_SupportLanguagePrefix.Length; i++) {
				if (key == this.m_SupportLanguagePrefix [i]) {
					return i;
				}
			}
			return -1;
		}

		public SystemLanguage ToggleIndex2Language(int index)
		{
			return this.m_SupportLanguage [index];
		}

		int GetCurrentLanguageIndex()
		{
			return Language2ToggleIndex(I18Mgr.S.languagePrefix);
		}
		
		
		void SwitchLanguage(int index)
		{
			// Picking the toggle of the language already active does nothing.
			if (GetCurrentLanguageIndex() == index) {
				return;
			}
			I18Mgr.S.SwitchLanguage (ToggleIndex2Language(index));
		}

		protected override void OnUIInit()
		{
			this.m_SoundToggle.isOn = isSoundOn;

			int currentIndex = GetCurrentLanguageIndex ();
			for (int i = 0; i < this.m_LanguageToggles.Length; i++) {
				if (currentIndex == i) {
					this.m_LanguageToggles [i].isOn = true;
				} else {
					this.m_LanguageToggles [i].isOn = false;
				}
				// Copy of the loop variable so each listener keeps its own index.
				int index = i;
				this.m_LanguageToggles[i].onValueChanged.AddListener(delegate(bool result) {
					// Only a toggle turning on switches language; false events are ignored.
					if(result){
						SwitchLanguage(index);
					}
				});
			}

			this.m_SoundToggle.onValueChanged.AddListener (delegate(bool result) {
				// Reads the toggle's isOn, not the result argument, and writes it to both audio
				// flags.
				SetToggle();
			});
			this.m_CloseButton.onClick.AddListener (OnClickCloseButton);
		}

		void OnClickCloseButton()
		{
			CloseSelfPanel ();
		}

		void SetSoundState(bool state)
		{
			TMonoSingleton<AudioMgr>.S.isMusicEnable = state;
			TMonoSingleton<AudioMgr>.S.isSoundEnable = state;
		}

		
		
		private void SetToggle()
		{
			bool state = m_SoundToggle.isOn;
			SetSoundState(state);
		}
	}
	
	
}
