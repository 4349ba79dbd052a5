/*
 * Binds two toggles to AudioMgr's sound and music flags in inverted form: a toggle that is on
 * means that channel is off. Each change writes the flag and plays the default click sound.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class SoundControlPage : MonoBehaviour
    {
        [SerializeField]
        private Toggle m_SoundSwitch;
        [SerializeField]
        private Toggle m_MusicSwitch;

        void Awake()
        {
            if (m_SoundSwitch != null)
            {
                // isOn is set before the listener is added, so this first value neither writes
                // back nor plays a click.
                m_SoundSwitch.isOn = !TMonoSingleton<AudioMgr>.S.isSoundEnable;
                m_SoundSwitch.onValueChanged.AddListener((result) =>
                {
                    TMonoSingleton<AudioMgr>.S.isSoundEnable = !result;
                    TMonoSingleton<AudioMgr>.S.PlaySound(SoundButton.defaultClickSound);
                });
            }

            if (m_MusicSwitch != null)
            {
                m_MusicSwitch.isOn = !TMonoSingleton<AudioMgr>.S.isMusicEnable;
                m_MusicSwitch.onValueChanged.AddListener((result) =>
                {
                    TMonoSingleton<AudioMgr>.S.isMusicEnable = !result;
                    TMonoSingleton<AudioMgr>.S.PlaySound(SoundButton.defaultClickSound);
                });
            }
        }
    }

}
