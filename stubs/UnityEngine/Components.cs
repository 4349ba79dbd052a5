// Stand-in for the Unity engine: Camera, CanvasGroup, ParticleSystem, AudioSource and SceneManager of a headless player.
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
                    s_Main = new GameObject("Main Camera").AddComponent<Camera>();
                }
                return s_Main;
            }
        }

        public static Camera current { get { return main; } }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] private float m_Alpha = 1f;

        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
    }

    /// <summary>Nothing is drawn: playing and clearing particles show nothing.</summary>
    public sealed class ParticleSystem : Component
    {
        public void Play() { }
        public void Clear() { }
    }

    /// <summary>Plays nothing: clips are silent and last no time, so only a looping source keeps playing.</summary>
    public sealed class AudioSource : Behaviour
    {
        private bool m_Playing;
        public AudioClip clip;
        public bool loop;

        public bool isPlaying { get { return m_Playing && loop && Alive(clip) && isActiveAndEnabled; } }
        public void Play() { m_Playing = true; }
        public void Stop() { m_Playing = false; }
        public void PlayOneShot(AudioClip clip) { }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Only a `using` line names this namespace; the player has one scene, built by the Player.</summary>
    public class SceneManager
    {
    }
}
