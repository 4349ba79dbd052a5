// Stand-in for the Unity engine: the object root with Unity's "fake null", Destroy, Instantiate and Find.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        private string m_Name;
        internal bool m_Destroyed;
        internal bool m_Dying;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive(this); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        internal static bool Alive(Object o) { return !(o is null) && !o.m_Destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>Removes the object at the end of the frame (the game destroys only GameObjects).</summary>
        public static void Destroy(Object obj)
        {
            if (Alive(obj))
            {
                // Passing a component throws an InvalidCastException in this stub, unlike Unity,
                // which removes that component from its object.
                EngineLoop.s_Doomed.Add((GameObject)obj);
            }
        }

        /// <summary>There is one scene and it is never unloaded.</summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent); }

        /// <summary>The components of type T on active objects, in creation order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in GameObject.s_Live.ToArray())
            {
                if (go.activeInHierarchy && !go.m_Dying)
                {
                    found.AddRange(go.GetComponents<T>());
                }
            }
            return found.ToArray();
        }

        // Instantiate: a deep copy of the tree (local position kept under the parent); references into the tree point at the copies.
        private static Object Clone(Object original, Transform parent)
        {
            if (!Alive(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject root = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            // A null parent throws here, unlike Unity, which then makes the copy a root object of
            // the scene.
            GameObject copy = CopyNode(root, map, parent.gameObject.m_Live);
            copy.name = root.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            copy.transform.Attach(parent, false);
            GameObject.Refresh(copy);
            return (Object)map[original];
        }

        private static GameObject CopyNode(GameObject src, Dictionary<object, object> map, bool live)
        {
            GameObject go = new GameObject(src.name, src.transform.GetType(), live);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.tag = src.tag;
            map[src] = go;
            map[src.transform] = go.transform;
            for (int i = 1; i < src.m_Components.Count; i++)
            {
                Component c = (Component)Activator.CreateInstance(src.m_Components[i].GetType(), true);
                go.Attach(c);
                map[src.m_Components[i]] = c;
            }
            foreach (Transform child in src.transform.m_Children)
            {
                CopyNode(child.gameObject, map, live).transform.Attach(go.transform, false);
            }
            return go;
        }

        /// <summary>Copies the fields Unity serializes (public or [SerializeField]) that the views use: values, engine objects, the engine's serializable classes and arrays of them.</summary>
        private static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            for (Type t = src.GetType(); t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerialized(f) && Serializable(f.FieldType))
                    {
                        f.SetValue(dst, CopyValue(f.GetValue(src), map));
                    }
                }
            }
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            return !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));
        }

        private static bool Serializable(Type t)
        {
            // A List<T> field is not copied here, so the copy keeps its own default list, unlike
            // Unity, which serializes lists as it does arrays.
            return t.IsArray ? Serializable(t.GetElementType()) : t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || Nested(t);
        }

        /// <summary>The engine's serializable classes, such as a button's onClick with its persistent calls, are copied field by field.</summary>
        private static bool Nested(Type t)
        {
            // Only classes from the same assembly as Object count here, so a field holding another
            // [Serializable] class is skipped and keeps its default value, unlike Unity, which
            // copies any [Serializable] class field by field.
            return t.Assembly == typeof(Object).Assembly && t.IsDefined(typeof(SerializableAttribute), false);
        }

        private static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v is Array a)
            {
                Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    na.SetValue(CopyValue(a.GetValue(i), map), i);
                }
                return na;
            }
            if (v != null && Nested(v.GetType()))
            {
                object copy = Activator.CreateInstance(v.GetType(), true);
                CopyFields(v, copy, map);
                return copy;
            }
            return v is Object && map.TryGetValue(v, out object mapped) ? mapped : v;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    /// <summary>AddComponent adds the required components first.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}

namespace UnityEngine.Serialization
{
    /// <summary>Only a `using` line names this namespace.</summary>
    public class FormerlySerializedAsAttribute : Attribute { }
}
