// Stand-in for the Unity engine: PlayerPrefs kept as one JSON file (PlayerPrefs.json) in Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public class PlayerPrefs
    {
        private static Dictionary<string, object> s_Values;
        private static string s_File;

        /// <summary>The values, read lazily from the file (again whenever the persistent folder changes).</summary>
        private static Dictionary<string, object> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (s_Values == null || s_File != file)
                {
                    s_File = file;
                    s_Values = new Dictionary<string, object>();
                    if (File.Exists(file))
                    {
                        using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                        {
                            foreach (JsonProperty kind in doc.RootElement.EnumerateObject())
                            {
                                foreach (JsonProperty p in kind.Value.EnumerateObject())
                                {
                                    s_Values[p.Name] = kind.Name == "int" ? p.Value.GetInt32() : kind.Name == "float" ? p.Value.GetSingle() : (object)p.Value.GetString();
                                }
                            }
                        }
                    }
                }
                return s_Values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            Dictionary<string, Dictionary<string, object>> kinds = new Dictionary<string, Dictionary<string, object>>
            {
                { "int", new Dictionary<string, object>() }, { "float", new Dictionary<string, object>() }, { "string", new Dictionary<string, object>() }
            };
            foreach (KeyValuePair<string, object> p in Values)
            {
                kinds[p.Value is int ? "int" : p.Value is float ? "float" : "string"][p.Key] = p.Value;
            }
            File.WriteAllText(s_File, JsonSerializer.Serialize(kinds, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
