using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Plays the background music and sound effects by resource name. The music and sound
    /// switches are kept in PlayerPrefs; music switched off stops, switched on plays again.
    /// </summary>
    public class AudioMgr : TMonoSingleton<AudioMgr>
    {
        private const string MUSIC_KEY = "audio_music_enable";
        private const string SOUND_KEY = "audio_sound_enable";

        private AudioSource m_BgSource;
        private AudioSource m_SoundSource;

        public bool isMusicEnable
        {
            get { return PlayerPrefs.GetInt(MUSIC_KEY, 1) == 1; }
            set
            {
                PlayerPrefs.SetInt(MUSIC_KEY, value ? 1 : 0);
                if (!value)
                {
                    bgSource.Stop();
                }
                else if (bgSource.clip != null && !bgSource.isPlaying)
                {
                    bgSource.Play();
                }
            }
        }

        public bool isSoundEnable
        {
            get { return PlayerPrefs.GetInt(SOUND_KEY, 1) == 1; }
            set { PlayerPrefs.SetInt(SOUND_KEY, value ? 1 : 0); }
        }

        private AudioSource bgSource
        {
            get
            {
                if (m_BgSource == null)
                {
                    m_BgSource = gameObject.AddComponent<AudioSource>();
                }
                return m_BgSource;
            }
        }

        /// <summary>
        /// Does nothing when no name is given.
        /// </summary>
        public void PlayBg(string name, bool loop)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            bgSource.clip = Resources.Load<AudioClip>(name);
            bgSource.loop = loop;
            if (isMusicEnable)
            {
                bgSource.Play();
            }
        }

        /// <summary>
        /// Does nothing when sound is off or no name is given.
        /// </summary>
        public void PlaySound(string name)
        {
            if (!isSoundEnable || string.IsNullOrEmpty(name))
            {
                return;
            }
            if (m_SoundSource == null)
            {
                m_SoundSource = gameObject.AddComponent<AudioSource>();
            }
            m_SoundSource.PlayOneShot(Resources.Load<AudioClip>(name));
        }
    }
}
