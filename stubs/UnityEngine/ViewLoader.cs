// Stand-in for the Unity engine: builds a view (prefab) from its JSON file; the stand-in's replacement for Unity's serialized prefabs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// A view is a JSON node: {"name":"X", "active":true, "position":[x,y], "size":[w,h],
    /// "components":{"Full.Type.Name":{"field or property":value, ...}, ...}, "children":[node, ...]}.
    /// Every node gets a RectTransform, of size zero (so the raycaster cannot hit it) unless "size" is given. Values: numbers,
    /// strings, enum names, [x,y(,z)] vectors, arrays; for a GameObject, Transform or component field the path of a node
    /// below the root ("." is the root; an Object field takes the node itself); for a serializable class an object of
    /// its fields, e.g. a button's persistent call: "m_OnClick":{"m_PersistentCalls":[{"m_Target":".",
    /// "m_TargetAssemblyTypeName":"Full.Type.Name","m_MethodName":"Method"}]}. Serialized fields of engine object types
    /// left null get a blank child (size zero) named after the field; arrays left null become empty. The result is a template: no lifecycle runs on it.
    /// </summary>
    internal static class ViewLoader
    {
        private static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
        private const BindingFlags k_Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static GameObject Build(string file)
        {
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                {
                    List<KeyValuePair<object, JsonElement>> values = new List<KeyValuePair<object, JsonElement>>();
                    GameObject root = Node(doc.RootElement, null, values);
                    List<GameObject> nodes = root.Subtree();
                    foreach (KeyValuePair<object, JsonElement> v in values)
                    {
                        SetMembers(v.Key, v.Value, root);
                    }
                    foreach (GameObject go in nodes)
                    {
                        foreach (Component c in go.m_Components.ToArray())
                        {
                            Fill(c);
                        }
                    }
                    return root;
                }
            }
            catch (Exception e)
            {
                throw new InvalidDataException("View " + file + ": " + e.Message, e);
            }
        }

        private static GameObject Node(JsonElement e, Transform parent, List<KeyValuePair<object, JsonElement>> values)
        {
            GameObject go = new GameObject(e.TryGetProperty("name", out JsonElement n) ? n.GetString() : "GameObject", typeof(RectTransform), false);
            RectTransform rt = (RectTransform)go.transform;
            rt.Attach(parent, false);
            go.m_ActiveSelf = !e.TryGetProperty("active", out JsonElement a) || a.GetBoolean();
            if (e.TryGetProperty("position", out JsonElement p))
            {
                rt.localPosition = (Vector3)Convert(p, typeof(Vector3), null);
            }
            rt.sizeDelta = e.TryGetProperty("size", out JsonElement s) ? (Vector2)Convert(s, typeof(Vector2), null) : Vector2.zero;
            if (e.TryGetProperty("components", out JsonElement comps))
            {
                foreach (JsonProperty c in comps.EnumerateObject())
                {
                    values.Add(new KeyValuePair<object, JsonElement>(go.AddComponent(FindType(c.Name)), c.Value));
                }
            }
            if (e.TryGetProperty("children", out JsonElement children))
            {
                foreach (JsonElement child in children.EnumerateArray())
                {
                    Node(child, rt, values);
                }
            }
            return go;
        }

        internal static Type FindType(string name)
        {
            if (!s_Types.TryGetValue(name, out Type type))
            {
                foreach (Assembly asm in System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(ViewLoader).Assembly).Assemblies)
                {
                    type = type ?? asm.GetType(name);
                }
                s_Types[name] = type ?? throw new InvalidDataException("no type " + name);
            }
            return type;
        }

        private static void SetMembers(object target, JsonElement values, GameObject root)
        {
            foreach (JsonProperty p in values.EnumerateObject())
            {
                Type t = target.GetType();
                for (; t != null; t = t.BaseType)
                {
                    FieldInfo f = t.GetField(p.Name, k_Members);
                    PropertyInfo prop = f == null ? t.GetProperty(p.Name, k_Members) : null;
                    if (f != null)
                    {
                        f.SetValue(target, Convert(p.Value, f.FieldType, root));
                        break;
                    }
                    if (prop != null && prop.CanWrite)
                    {
                        prop.SetValue(target, Convert(p.Value, prop.PropertyType, root));
                        break;
                    }
                }
                if (t == null)
                {
                    throw new InvalidDataException("no field or property " + p.Name + " on " + target.GetType().FullName);
                }
            }
        }

        private static object Convert(JsonElement v, Type t, GameObject root)
        {
            if (t == typeof(string))
            {
                return v.GetString();
            }
            if (t.IsEnum)
            {
                return Enum.Parse(t, v.GetString());
            }
            if (t.IsPrimitive)
            {
                return System.Convert.ChangeType(v.GetDecimal(), t);
            }
            if (t == typeof(Vector2) || t == typeof(Vector3))
            {
                float[] f = new float[3];
                int i = 0;
                foreach (JsonElement x in v.EnumerateArray())
                {
                    f[i++] = x.GetSingle();
                }
                return t == typeof(Vector2) ? new Vector2(f[0], f[1]) : (object)new Vector3(f[0], f[1], f[2]);
            }
            if (t.IsArray)
            {
                Array a = Array.CreateInstance(t.GetElementType(), v.GetArrayLength());
                for (int i = 0; i < a.Length; i++)
                {
                    a.SetValue(Convert(v[i], t.GetElementType(), root), i);
                }
                return a;
            }
            if (v.ValueKind == JsonValueKind.Object)
            {
                object value = Activator.CreateInstance(t, true);
                SetMembers(value, v, root);
                return value;
            }
            string path = v.GetString();
            Transform node = path == "." ? root.transform : root.transform.Find(path);
            object found = node is null ? null : t == typeof(GameObject) || t == typeof(Object) ? node.gameObject : (object)node.GetComponent(t);
            return found ?? throw new InvalidDataException("no " + t.Name + " at '" + path + "'");
        }

        /// <summary>Gives the component's serialized fields that are left null a blank child or an empty array.</summary>
        private static void Fill(Component c)
        {
            for (Type t = c.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(k_Members))
                {
                    Type ft = f.FieldType;
                    if (!Object.IsSerialized(f) || f.GetValue(c) != null)
                    {
                        continue;
                    }
                    if (ft.IsArray)
                    {
                        f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    }
                    else if (ft == typeof(GameObject) || (typeof(Component).IsAssignableFrom(ft) && ft.Assembly == typeof(Object).Assembly))
                    {
                        // After loading, Unity leaves an unassigned reference field null. This
                        // loader instead gives engine-typed fields a zero-size child, while fields
                        // typed as the game's own components stay null.
                        GameObject child = new GameObject(f.Name, typeof(RectTransform), false);
                        child.transform.Attach(c.transform, false);
                        ((RectTransform)child.transform).sizeDelta = Vector2.zero;
                        f.SetValue(c, ft == typeof(GameObject) ? child : ft.IsInstanceOfType(child.transform) ? child.transform : (object)child.AddComponent(ft));
                    }
                }
            }
        }
    }
}
