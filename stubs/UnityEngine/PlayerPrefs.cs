// Stand-in for Unity's PlayerPrefs: kept in EngineHost.DataFolder/PlayerPrefs.txt, one "key<TAB>type<TAB>value" line each (type int, float or string; \n and \\ escaped), written on every Set.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Unity's PlayerPrefs also has HasKey, DeleteKey, DeleteAll and a public Save, which this stub
    /// lacks.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        static string FilePath => Path.Combine(EngineHost.DataFolder, "PlayerPrefs.txt");

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        static void Set(string key, object value)
        {
            prefs[key] = value;
            // Each Set writes the whole file at once, whereas Unity keeps changes in memory until
            // PlayerPrefs.Save is called or the application quits.
            Save();
        }

        static void Save()
        {
            var text = new StringBuilder();
            foreach (var p in prefs)
                text.Append(p.Key).Append('\t').Append(p.Value is int ? "int" : p.Value is float ? "float" : "string").Append('\t')
                    .Append(Escape(string.Format(CultureInfo.InvariantCulture, "{0:R}", p.Value))).Append('\n');
            File.WriteAllText(FilePath + ".tmp", text.ToString());
            File.Move(FilePath + ".tmp", FilePath, true);
        }

        internal static void Load()
        {
            prefs.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath).Where(l => l.Length > 0))
            {
                string[] f = line.Split('\t', 3);
                string v = Unescape(f[2]);
                prefs[f[0]] = f[1] == "int" ? int.Parse(v) : f[1] == "float" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
            }
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t");

        static string Unescape(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
                b.Append(s[i] != '\\' ? s[i] : s[++i] == 'n' ? '\n' : s[i] == 't' ? '\t' : s[i]);
            return b.ToString();
        }
    }
}
