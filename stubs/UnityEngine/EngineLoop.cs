// Stand-in for the Unity engine: Time and the frame loop (EngineLoop is the stand-in's own driver, not a Unity API).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>Ticked time, so runs repeat exactly.</summary>
        public static float realtimeSinceStartup { get; internal set; }
    }

    /// <summary>
    /// The stand-in's frame loop, driven by the Player or a test (not a Unity API).
    /// Tick: input, time, Start, Update, tweens (Updated), LateUpdate, Destroy; Pause and Quit.
    /// </summary>
    public static class EngineLoop
    {
        internal static readonly List<GameObject> s_Doomed = new List<GameObject>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Raised each frame after Update (the DOTween stand-in moves its tweens here).</summary>
        public static event Action Updated;

        /// <summary>True once Application.Quit was called (the Player then calls Quit).</summary>
        public static bool quitRequested { get; internal set; }
        public static bool hasQuit { get; private set; }

        public static void Tick(float seconds)
        {
            Input.BeginFrame();
            Time.deltaTime = Time.unscaledDeltaTime = seconds;
            Time.realtimeSinceStartup += seconds;

            List<Behaviour> all = Behaviours();
            foreach (Behaviour b in all)
            {
                if (Object.Alive(b) && b.m_OnEnabled && !b.m_Started)
                {
                    b.m_Started = true;
                    Send(b, "Start");
                }
            }
            Each(all, "Update");
            try
            {
                Updated?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            Each(all, "LateUpdate");
            while (s_Doomed.Count > 0)
            {
                GameObject go = s_Doomed[0];
                s_Doomed.RemoveAt(0);
                if (Object.Alive(go))
                {
                    go.Kill();
                }
            }
            if (quitRequested && !hasQuit)
            {
                Quit();
            }
        }

        /// <summary>
        /// The app going to the background (true) or coming back: as a phone does, every behaviour
        /// hears OnApplicationFocus(!paused), then OnApplicationPause(paused).
        /// </summary>
        public static void Pause(bool paused)
        {
            Broadcast("OnApplicationFocus", !paused);
            Broadcast("OnApplicationPause", paused);
        }

        /// <summary>OnApplicationQuit to every behaviour, then PlayerPrefs are written.</summary>
        public static void Quit()
        {
            hasQuit = true;
            Broadcast("OnApplicationQuit");
            PlayerPrefs.Save();
        }

        private static void Broadcast(string method, params object[] args)
        {
            foreach (Behaviour b in Behaviours())
            {
                if (Object.Alive(b) && b.m_Awoken && b.gameObject.activeInHierarchy)
                {
                    Send(b, method, args);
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

        /// <summary>Calls the most derived instance method of that name (any visibility) taking the given arguments; exceptions are logged as Unity does.</summary>
        internal static void Send(Object target, string method, params object[] args)
        {
            Type type = target.GetType();
            if (!s_Methods.TryGetValue((type, method), out MethodInfo m))
            {
                Type[] types = Array.ConvertAll(args, a => a.GetType());
                for (Type t = type; m == null && t != null; t = t.BaseType)
                {
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, types, null);
                }
                s_Methods[(type, method)] = m;
            }
            try
            {
                m?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }
}
