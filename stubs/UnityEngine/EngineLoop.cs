// Stand-in for the Unity engine: Time and the frame loop (EngineLoop is the stand-in's own driver, not a Unity API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>Ticked time, like unscaledTime, so runs repeat exactly.</summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
    }

    /// <summary>
    /// The stand-in's frame loop, driven by the Player or a test (not a Unity API).
    /// Tick: input, time, Start, Update, Invoke, coroutines, tweens (Updated), LateUpdate, end-of-frame coroutines, Destroy.
    /// </summary>
    public static class EngineLoop
    {
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> s_Invokes = new List<Invocation>();
        internal static readonly List<KeyValuePair<Object, float>> s_Doomed = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Raised each frame after Update and Invoke (the DOTween stand-in moves its tweens here).</summary>
        public static event Action Updated;

        /// <summary>True once Application.Quit was called (the Player then calls Quit).</summary>
        public static bool quitRequested { get; internal set; }
        public static bool hasQuit { get; private set; }

        public static void Tick(float seconds)
        {
            Input.BeginFrame();
            Time.frameCount++;
            Time.unscaledDeltaTime = seconds;
            Time.unscaledTime += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;

            List<Behaviour> all = Behaviours();
            foreach (Behaviour b in all)
            {
                if (Object.Alive(b) && b.m_OnEnabled && !b.m_Started)
                {
                    b.m_Started = true;
                    if (Send(b, "Start") is IEnumerator routine)
                    {
                        ((MonoBehaviour)b).StartCoroutine(routine);
                    }
                }
            }
            Each(all, "Update");
            s_Invokes.RemoveAll(i => !Object.Alive(i.m_Owner));
            foreach (Invocation i in s_Invokes.ToArray())
            {
                if (Time.time >= i.m_Due && s_Invokes.Contains(i))
                {
                    i.m_Due += i.m_Rate;
                    if (i.m_Rate <= 0)
                    {
                        s_Invokes.Remove(i);
                    }
                    Send(i.m_Owner, i.m_Method);
                }
            }
            StepCoroutines(false);
            try
            {
                Updated?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            Each(all, "LateUpdate");
            StepCoroutines(true);
            for (int i = 0; i < s_Doomed.Count; i++)
            {
                if (s_Doomed[i].Value <= Time.time)
                {
                    Object o = s_Doomed[i].Key;
                    s_Doomed.RemoveAt(i--);
                    Object.DestroyImmediate(o);
                }
            }
            if (quitRequested && !hasQuit)
            {
                Quit();
            }
        }

        /// <summary>The player went to the background (true) or came back (false).</summary>
        public static void Pause(bool paused) { SendAll("OnApplicationPause", paused); }

        public static void Focus(bool focused) { SendAll("OnApplicationFocus", focused); }

        /// <summary>OnApplicationQuit to every behaviour, then PlayerPrefs are written.</summary>
        public static void Quit()
        {
            hasQuit = true;
            SendAll("OnApplicationQuit", null);
            PlayerPrefs.Save();
        }

        private static void SendAll(string method, object arg)
        {
            foreach (Behaviour b in Behaviours())
            {
                if (Object.Alive(b) && b.m_Awoken && b.gameObject.activeInHierarchy)
                {
                    Send(b, method, arg);
                }
            }
        }

        private static List<Behaviour> Behaviours()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject go in GameObject.s_Live.ToArray())
            {
                foreach (Component c in go.m_Components)
                {
                    if (c is Behaviour b)
                    {
                        list.Add(b);
                    }
                }
            }
            return list;
        }

        private static void Each(List<Behaviour> all, string method)
        {
            foreach (Behaviour b in all)
            {
                if (Object.Alive(b) && b.m_OnEnabled && b.m_Started)
                {
                    Send(b, method);
                }
            }
        }

        private static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.Ready(endOfFrame))
                {
                    c.Step();
                }
            }
        }

        /// <summary>Calls the most derived instance method of that name (any visibility) taking no argument, or one bool; exceptions are logged as Unity does.</summary>
        internal static object Send(Object target, string method, object arg = null)
        {
            Type type = target.GetType();
            if (!s_Methods.TryGetValue((type, method), out MethodInfo m))
            {
                Type[] args = arg is bool ? new[] { typeof(bool) } : Type.EmptyTypes;
                for (Type t = type; m == null && t != null; t = t.BaseType)
                {
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
                }
                s_Methods[(type, method)] = m;
            }
            try
            {
                return m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }
    }
}
