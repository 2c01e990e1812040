// Stand-in for the game's Android SDK bridge (see SDKActivity): the platform's own data on this
// device, kept as JSON files in a folder of the app's data (persistentDataPath/PlatformSDK), as an
// Android SDK keeps its files in the app's private storage: the device id and the accounts.
using System;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace PlatformSDK
{
    internal static class SDKStore
    {
        private static string _dir
        {
            get
            {
                string dir = Path.Combine(Application.persistentDataPath, "PlatformSDK");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        // Made at the first ask on this device, kept after.
        internal static string deviceId
        {
            get
            {
                string path = Path.Combine(_dir, "udid");
                if (!File.Exists(path))
                {
                    File.WriteAllText(path, Guid.NewGuid().ToString("N"));
                }
                return File.ReadAllText(path);
            }
        }

        // The file's object, or a new T when there is none.
        internal static T load<T>(string _name) where T : new()
        {
            string path = Path.Combine(_dir, _name);
            return File.Exists(path) ? JsonSerializer.Deserialize<T>(File.ReadAllText(path)) : new T();
        }

        internal static void save<T>(string _name, T _obj)
        {
            File.WriteAllText(Path.Combine(_dir, _name), JsonSerializer.Serialize(_obj));
        }
    }
}
