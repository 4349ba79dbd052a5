// Stand-in for the Unity engine: GameObject and Component, with activation and the Awake/OnEnable/OnDisable/OnDestroy order.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        /// <summary>Objects in the scene, in creation order (views loaded as templates are not in it).</summary>
        internal static readonly List<GameObject> s_Live = new List<GameObject>();

        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_Live;
        private string m_Tag = "Untagged";

        public GameObject(string name) : this(name, typeof(Transform), true) { }

        internal GameObject(string name, Type transformType, bool live)
        {
            this.name = name;
            m_Live = live;
            Attach((Component)Activator.CreateInstance(transformType, true));
            if (live)
            {
                s_Live.Add(this);
            }
        }

        public Transform transform { get { return (Transform)m_Components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy { get { return m_ActiveSelf && (transform.m_Parent is null || transform.m_Parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws when the tag is
        /// not defined in the project.
        /// </summary>
        public string tag { get { return m_Tag; } set { m_Tag = value; } }

        public void SetActive(bool value)
        {
            if (value != m_ActiveSelf)
            {
                m_ActiveSelf = value;
                Refresh(this);
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(req.m_Type0) is null)
                {
                    AddComponent(req.m_Type0);
                }
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return type.IsInstanceOfType(transform) ? transform : transform.Replace((Transform)Activator.CreateInstance(type, true));
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is Behaviour b)
            {
                Refresh(b);
            }
            return c;
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
            {
                if (c is T t)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            foreach (GameObject go in Subtree())
            {
                if (includeInactive || go.activeInHierarchy)
                {
                    list.AddRange(go.GetComponents<T>());
                }
            }
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; !(t is null); t = t.m_Parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null && t.gameObject.activeInHierarchy)
                {
                    return c;
                }
            }
            return default(T);
        }

        /// <summary>The first active object in the scene with this name ("/name": a root object).</summary>
        public static GameObject Find(string name)
        {
            bool root = name.StartsWith("/");
            name = name.TrimStart('/');
            // A name with a slash after its leading ones is compared whole here, so "A/B" matches
            // only an object named exactly that, unlike Unity, which treats it as a path down the
            // hierarchy.
            return s_Live.Find(go => go.name == name && (!root || go.transform.m_Parent is null) && go.activeInHierarchy && !go.m_Dying);
        }

        /// <summary>This object and every object below it, depth first in sibling order (the drawing order).</summary>
        internal List<GameObject> Subtree()
        {
            List<GameObject> list = new List<GameObject> { this };
            foreach (Transform child in transform.m_Children)
            {
                list.AddRange(child.gameObject.Subtree());
            }
            return list;
        }

        /// <summary>Brings every behaviour below root in line with its active state: Awake, OnEnable, OnDisable.</summary>
        internal static void Refresh(GameObject root)
        {
            foreach (GameObject go in root.Subtree())
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c is Behaviour b)
                    {
                        Refresh(b);
                    }
                }
            }
        }

        internal static void Refresh(Behaviour b)
        {
            GameObject go = b.m_GameObject;
            if (!go.m_Live || b.m_Destroyed)
            {
                return;
            }
            bool active = go.activeInHierarchy && !go.m_Dying && !b.m_Dying;
            if (active && !b.m_Awoken)
            {
                b.m_Awoken = true;
                EngineLoop.Send(b, "Awake");
                active = go.activeInHierarchy && !go.m_Dying && !b.m_Dying;
            }
            bool on = active && b.m_Enabled;
            if (on != b.m_OnEnabled)
            {
                b.m_OnEnabled = on;
                EngineLoop.Send(b, on ? "OnEnable" : "OnDisable");
            }
        }

        internal void Kill()
        {
            List<GameObject> all = Subtree();
            foreach (GameObject go in all)
            {
                go.m_Dying = true;
            }
            Refresh(this);
            foreach (GameObject go in all)
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    c.Kill();
                }
                go.m_Destroyed = true;
                s_Live.Remove(go);
            }
            transform.Attach(null, false);
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }

        /// <summary>OnDisable (if enabled) and OnDestroy (if awoken), then the component is gone (its object is being destroyed).</summary>
        internal void Kill()
        {
            m_Dying = true;
            if (this is Behaviour b)
            {
                GameObject.Refresh(b);
                if (b.m_Awoken)
                {
                    EngineLoop.Send(b, "OnDestroy");
                }
            }
            m_Destroyed = true;
        }
    }
}
