// Stand-in for the Unity engine: Resources (views, text, blank art and sound placeholders) and the asset types.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Loads from the folder "Resources" beside the program: views ("path.json", see ViewLoader) and text ("path.txt")
    /// as TextAsset. Sprites, clips and art loaded untyped are blank placeholders named after the path.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        private static Object Load(string path, Type t)
        {
            string key = t.Name + ":" + path;
            if (!s_Cache.TryGetValue(key, out Object asset))
            {
                asset = Find(path, t);
                if (asset is null)
                {
                    Debug.LogWarning("Resources.Load: nothing at '" + path + "' for " + t.Name);
                    return null;
                }
                asset.name = asset is GameObject || asset is TextAsset ? Path.GetFileName(path) : path;
                s_Cache[key] = asset;
            }
            return asset;
        }

        private static Object Find(string path, Type t)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (t == typeof(Sprite))
            {
                return new Sprite();
            }
            if (t == typeof(AudioClip))
            {
                return new AudioClip();
            }
            if (t == typeof(TextAsset))
            {
                return File.Exists(file + ".txt") ? new TextAsset(File.ReadAllBytes(file + ".txt")) : null;
            }
            if (File.Exists(file + ".json"))
            {
                return ViewLoader.Build(file + ".json");
            }
            // An untyped load of a name with no view is art, as a texture: a blank placeholder.
            return t == typeof(Object) ? new Texture() : null;
        }
    }

    public class TextAsset : Object
    {
        internal TextAsset(byte[] bytes) { this.bytes = bytes; }

        public byte[] bytes { get; }
    }

    public class Texture : Object
    {
    }

    /// <summary>Art does not ship: a sprite is blank and of size zero.</summary>
    public sealed class Sprite : Object
    {
        public Rect rect { get { return new Rect(); } }
    }

    /// <summary>Sound does not ship: a clip is silent.</summary>
    public sealed class AudioClip : Object
    {
    }

    public class ScriptableObject : Object
    {
    }
}
