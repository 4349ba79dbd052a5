using System;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Names the GameObject path a TMonoSingleton is created at, e.g. "[App]/ApplicationMgr".
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TMonoSingletonAttribute : Attribute
    {
        public string prefabPath { get; private set; }

        public TMonoSingletonAttribute(string prefabPath)
        {
            this.prefabPath = prefabPath;
        }
    }

    public abstract class MonoSingleton : MonoBehaviour
    {
        /// <summary>
        /// True from OnApplicationQuit on; singletons are then no longer created.
        /// </summary>
        public static bool isApplicationQuit { get; protected set; }

        protected virtual void OnApplicationQuit()
        {
            isApplicationQuit = true;
        }
    }

    /// <summary>
    /// MonoBehaviour singleton. S adds T to a new GameObject, at the attribute path if T has one
    /// (nested by '/'), else named after T; the root object is kept across scene loads.
    /// </summary>
    public abstract class TMonoSingleton<T> : MonoSingleton where T : MonoBehaviour
    {
        private static T s_Instance;

        public static T S
        {
            get
            {
                if (s_Instance == null && !isApplicationQuit)
                {
                    var attr = (TMonoSingletonAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(TMonoSingletonAttribute));
                    var go = CreatePath(attr != null ? attr.prefabPath : typeof(T).Name);
                    var com = go.AddComponent<T>();
                    if (s_Instance == null)
                    {
                        s_Instance = com;
                    }
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// Subclasses that hide this with "new Awake" skip it; S sets the instance anyway.
        /// </summary>
        protected virtual void Awake()
        {
            if (s_Instance == null)
            {
                s_Instance = this as T;
            }
        }

        private static GameObject CreatePath(string path)
        {
            GameObject go = null;
            foreach (var name in path.Split('/'))
            {
                var parent = go;
                var child = parent == null ? GameObject.Find("/" + name) : parent.transform.Find(name)?.gameObject;
                if (child == null)
                {
                    child = new GameObject(name);
                    if (parent == null)
                    {
                        DontDestroyOnLoad(child);
                    }
                    else
                    {
                        child.transform.SetParent(parent.transform, false);
                    }
                }
                go = child;
            }
            return go;
        }
    }
}
