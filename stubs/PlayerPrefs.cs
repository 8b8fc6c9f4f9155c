// Stand-in for the Unity engine's PlayerPrefs (not the engine): ints and strings kept in a plain
// text file, PlayerPrefs.txt in the working directory, one "key<TAB>i|s<TAB>value" line each; read
// at first use, written by Save and when the program ends.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Only ints and strings here, while Unity's PlayerPrefs also has GetFloat and SetFloat.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, object> stored;

        static Dictionary<string, object> values
        {
            get
            {
                if (stored == null)
                {
                    stored = new Dictionary<string, object>();
                    if (File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file))
                        {
                            string[] parts = line.Split('\t');
                            stored[parts[0]] = parts[1] == "i" ? int.Parse(parts[2]) : parts[2];
                        }
                    }
                    AppDomain.CurrentDomain.ProcessExit += (sender, e) => Save();
                }
                return stored;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in values)
                lines.Add(pair.Key + "\t" + (pair.Value is int ? "i" : "s") + "\t" + pair.Value);
            File.WriteAllLines(file, lines);
        }
    }
}
