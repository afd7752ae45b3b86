// Stand-in for Unity's PlayerPrefs: saved values kept in a text file, so progress survives a restart.
// The file is a setting: the CHALKDASH_PREFS environment variable, or PlayerPrefs.FilePath, else playerprefs.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Values load from the file on first use and load again after FilePath is set. Each Set that
    /// changes a value rewrites the whole file at once, where Unity keeps changes in memory until
    /// Save or quit. There is no SetFloat, so floats come only from the file.
    /// </summary>
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, object> values;

        public static string FilePath
        {
            get { return path ?? (path = Environment.GetEnvironmentVariable("CHALKDASH_PREFS") ?? "playerprefs.txt"); }
            set { path = value; values = null; }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return values;
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] p = line.Split('\t');
                    if (p.Length < 3) continue;
                    string v = Unescape(p[2]);
                    if (p[1] == "int") values[p[0]] = int.Parse(v, CultureInfo.InvariantCulture);
                    else if (p[1] == "float") values[p[0]] = float.Parse(v, CultureInfo.InvariantCulture);
                    else values[p[0]] = v;
                }
                return values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
        static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

        static void Set(string key, object value)
        {
            object old;
            if (Values.TryGetValue(key, out old) && Equals(old, value)) return;
            Values[key] = value;
            Save();
        }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p =>
                p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Escape(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        }

        public static IEnumerable<KeyValuePair<string, object>> All() { return Values.OrderBy(p => p.Key, StringComparer.Ordinal).ToList(); }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
    }
}
