// Stand-in for the Unity engine: PlayerPrefs, kept in a JSON file so that progress survives a
// restart. Stand-in addition: PlayerPrefs.filePath (default: playerprefs.json in the current
// folder); setting it drops what is in memory and reads that file on next use.
// Save writes the file; Application.Quit and the end of a host run save too, as Unity does.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string path = Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.json");
        static SortedDictionary<string, string> values;   // "i:5", "s:text"

        public static string filePath { get { return path; } set { path = value; values = null; } }

        static SortedDictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(path)
                        ? JsonSerializer.Deserialize<SortedDictionary<string, string>>(File.ReadAllText(path))
                        : new SortedDictionary<string, string>();
                return values;
            }
        }
        static string Get(string key, string type)
        {
            return Values.TryGetValue(key, out string v) && v.StartsWith(type) ? v.Substring(2) : null;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0)
        {
            string v = Get(key, "i:");
            return v == null ? defaultValue : int.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
        }
        public static void SetInt(string key, int value) { Values[key] = "i:" + value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, "s:") ?? defaultValue; }
        public static void SetString(string key, string value) { Values[key] = "s:" + value; }
        public static void Save()
        {
            if (values == null) return;
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            File.WriteAllText(path, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
