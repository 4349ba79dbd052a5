// Stand-in for the Unity engine: Resources (views, text, blank art and sound placeholders) and the asset types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Loads from the folder "Resources" beside the program: views and ScriptableObjects ("path.json", see ViewLoader),
    /// text ("path.txt", ".bytes", ".json") as TextAsset. Sprites, textures and clips are blank placeholders named after the path.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Type t = systemTypeInstance;
            bool json = t == typeof(Object) || t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) || typeof(ScriptableObject).IsAssignableFrom(t);
            string key = (json ? "json" : t.Name) + ":" + path;
            if (!s_Cache.TryGetValue(key, out Object asset))
            {
                asset = Find(path, t, json);
                if (asset is null)
                {
                    Debug.LogWarning("Resources.Load: nothing at '" + path + "' for " + t.Name);
                    return null;
                }
                asset.name = asset is Sprite || asset is Texture || asset is AudioClip ? path : Path.GetFileName(path);
                s_Cache[key] = asset;
            }
            Object result = typeof(Component).IsAssignableFrom(t) ? (asset as GameObject)?.GetComponent(t) : asset;
            return t.IsInstanceOfType(result) ? result : null;
        }

        private static Object Find(string path, Type t, bool json)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (t == typeof(Sprite))
            {
                return new Sprite();
            }
            if (t == typeof(Texture) || t == typeof(Texture2D))
            {
                return new Texture2D(0, 0);
            }
            if (t == typeof(AudioClip))
            {
                return new AudioClip();
            }
            if (json && File.Exists(file + ".json"))
            {
                return ViewLoader.Build(file + ".json");
            }
            if (t == typeof(Object) || t == typeof(TextAsset))
            {
                foreach (string ext in new[] { ".txt", ".bytes", ".json", ".csv", ".xml" })
                {
                    if (File.Exists(file + ext))
                    {
                        return new TextAsset(File.ReadAllBytes(file + ext));
                    }
                }
            }
            // An untyped load of a name with no file is art, as a texture: a blank placeholder.
            return t == typeof(Object) ? new Texture2D(0, 0) : null;
        }

    }

    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

        public byte[] bytes { get { return m_Bytes; } }

        public string text
        {
            get
            {
                bool bom = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF;
                return bom ? Encoding.UTF8.GetString(m_Bytes, 3, m_Bytes.Length - 3) : Encoding.UTF8.GetString(m_Bytes);
            }
        }

        public override string ToString() { return text; }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>Art does not ship: a sprite is blank and of size zero.</summary>
    public sealed class Sprite : Object
    {
        public Rect rect { get { return new Rect(); } }
    }

    /// <summary>Sound does not ship: a clip is silent and lasts no time.</summary>
    public sealed class AudioClip : Object
    {
        public float length { get { return 0f; } }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return Activator.CreateInstance<T>(); }
    }
}
