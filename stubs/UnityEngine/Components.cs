// Stand-in for the Unity engine: Camera, Canvas, CanvasGroup, ParticleSystem, AudioSource and SceneManager of a headless player.
using System;

namespace UnityEngine
{
    /// <summary>One camera looking straight at the screen: screen and world points are the same.</summary>
    public sealed class Camera : Behaviour
    {
        private static Camera s_Main;

        public static Camera main
        {
            get
            {
                if (!Alive(s_Main))
                {
                    GameObject go = new GameObject("Main Camera") { tag = "MainCamera" };
                    s_Main = go.AddComponent<Camera>();
                }
                return s_Main;
            }
        }

        public static Camera current { get { return main; } }
        public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public sealed class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] private float m_Alpha = 1f;

        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Clear() { }
    }

    /// <summary>Plays nothing: clips are silent and last no time, so only a looping source keeps playing.</summary>
    public sealed class AudioSource : Behaviour
    {
        private bool m_Playing;
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public float volume = 1f;

        public bool isPlaying { get { return m_Playing && loop && Alive(clip) && isActiveAndEnabled; } }
        public void Play() { m_Playing = true; }
        public void Stop() { m_Playing = false; }
        public void PlayOneShot(AudioClip clip) { }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The player has one scene, built by the Player; loading another only says so.</summary>
    public class SceneManager
    {
        public static void LoadScene(string sceneName) { Console.WriteLine("[LoadScene] " + sceneName); }
        public static void LoadScene(int sceneBuildIndex) { Console.WriteLine("[LoadScene] " + sceneBuildIndex); }
    }
}
