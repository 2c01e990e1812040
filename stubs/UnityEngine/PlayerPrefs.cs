// Stand-in for the Unity engine (UnityEngine.dll): preferences kept between runs, in the file
// PlayerPrefs.json (a JSON object of strings) in Application.persistentDataPath, written at each
// change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Values load from the JSON file on first access and stay cached in _g_dValues; _reset drops
    /// the cache, so the next access reads the file again.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> _g_dValues = null;
        static readonly object _g_lock = new object();

        static string _path { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> _values
        {
            get
            {
                if (null == _g_dValues)
                {
                    string path = _path;
                    _g_dValues = File.Exists(path)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                        : new Dictionary<string, string>();
                }
                return _g_dValues;
            }
        }

        public static bool HasKey(string key)
        {
            lock (_g_lock)
                return _values.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            lock (_g_lock)
            {
                string v;
                return _values.TryGetValue(key, out v) ? v : "";
            }
        }

        public static void SetString(string key, string value)
        {
            lock (_g_lock)
            {
                _values[key] = value ?? "";
                File.WriteAllText(_path, JsonSerializer.Serialize(_g_dValues));
            }
        }

        internal static void _reset()
        {
            lock (_g_lock)
                _g_dValues = null;
        }
    }
}
