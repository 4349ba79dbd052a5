// Stand-in for the Unity engine: builds a view (prefab) from its JSON file; the stand-in's replacement for Unity's serialized prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// A view is a JSON node: {"name":"X", "active":true, "position":[x,y], "size":[w,h],
    /// "components":{"Full.Type.Name":{"field or property":value, ...}, ...}, "children":[node, ...]}.
    /// Every node gets a RectTransform, of size zero (so the raycaster cannot hit it) unless "size" is given. Values: numbers, bools, strings, enums (name or number), [x,y(,z)] vectors,
    /// [r,g,b(,a)] colours, arrays and lists, objects for [Serializable] classes; for a GameObject, Transform or
    /// component field the path of a node below the root ("" or "." is the root); for any other asset a
    /// Resources path. Serialized fields of engine object types left null get a blank child (size zero) named after the field;
    /// arrays and lists left null become empty. The result is a template: no lifecycle runs on it.
    /// A ScriptableObject is {"type":"Full.Type.Name", "field":value, ...}.
    /// </summary>
    internal static class ViewLoader
    {
        private static readonly JsonDocumentOptions s_Options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
        private static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
        private const BindingFlags k_Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Build(string file)
        {
            bool loading = GameObject.s_Loading;
            GameObject.s_Loading = true;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), s_Options))
                {
                    if (doc.RootElement.TryGetProperty("type", out JsonElement type))
                    {
                        Object asset = (Object)Activator.CreateInstance(FindType(type.GetString()), true);
                        SetMembers(asset, doc.RootElement, null);
                        return asset;
                    }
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
            finally
            {
                GameObject.s_Loading = loading;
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

        private static Type FindType(string name)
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
                if (target is ScriptableObject && p.Name == "type")
                {
                    continue;
                }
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
            if (v.ValueKind == JsonValueKind.Null)
            {
                return t.IsValueType ? Activator.CreateInstance(t) : null;
            }
            if (t == typeof(string))
            {
                return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            }
            if (t.IsEnum)
            {
                return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString(), true) : Enum.ToObject(t, v.GetInt64());
            }
            if (t.IsPrimitive || t == typeof(decimal))
            {
                return v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False ? v.GetBoolean() : System.Convert.ChangeType(v.GetDecimal(), t);
            }
            if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color))
            {
                float[] f = new float[] { 0, 0, 0, 1 };
                int i = 0;
                foreach (JsonElement x in v.EnumerateArray())
                {
                    f[i++] = x.GetSingle();
                }
                return t == typeof(Vector2) ? new Vector2(f[0], f[1]) : t == typeof(Vector3) ? (object)new Vector3(f[0], f[1], f[2]) : new Color(f[0], f[1], f[2], f[3]);
            }
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type elem = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elem));
                foreach (JsonElement x in v.EnumerateArray())
                {
                    list.Add(Convert(x, elem, root));
                }
                if (!t.IsArray)
                {
                    return list;
                }
                Array a = Array.CreateInstance(elem, list.Count);
                list.CopyTo(a, 0);
                return a;
            }
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                string path = v.GetString();
                Transform node = path == "" || path == "." ? root.transform : root.transform.Find(path);
                object found = node is null ? null : t == typeof(GameObject) ? node.gameObject : (object)node.GetComponent(t);
                return found ?? throw new InvalidDataException("no " + t.Name + " at '" + path + "'");
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                return Resources.Load(v.GetString(), t);
            }
            if (v.ValueKind == JsonValueKind.Object && !t.IsGenericType)
            {
                object o = Activator.CreateInstance(t, true);
                SetMembers(o, v, root);
                return o;
            }
            return JsonSerializer.Deserialize(v.GetRawText(), t);
        }

        /// <summary>Gives the component's serialized fields that are left null a blank child or an empty collection.</summary>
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
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        f.SetValue(c, Activator.CreateInstance(ft));
                    }
                    else if (ft == typeof(GameObject) || (typeof(Component).IsAssignableFrom(ft) && ft.Assembly == typeof(Object).Assembly && !ft.IsAbstract && ft != typeof(Component) && ft != typeof(Behaviour) && ft != typeof(MonoBehaviour)))
                    {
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
