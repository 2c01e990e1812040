// Stand-in for the Unity engine (UnityEngine.dll): the running player. The data folder is the
// program's folder, streaming assets its "assets" folder (the view and data files, see README
// "Views and data"), persistent data a "persistentData" folder beside them unless EngineLoop.reset
// names another.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static string _g_sPersistentDataPath = null;
        static LogCallback _g_dLogMessageReceived = null;
        static readonly object _g_lock = new object();

        public static event LogCallback logMessageReceived
        {
            add { lock (_g_lock) _g_dLogMessageReceived += value; }
            remove { lock (_g_lock) _g_dLogMessageReceived -= value; }
        }

        internal static bool _hasLogListeners { get { return null != _g_dLogMessageReceived; } }

        internal static void _sendLog(string _condition, string _stackTrace, LogType _type)
        {
            LogCallback d = _g_dLogMessageReceived;
            if (null != d)
                d(_condition, _stackTrace, _type);
        }

        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "assets"); } }

        public static string persistentDataPath
        {
            get
            {
                string path = _g_sPersistentDataPath ?? Path.Combine(dataPath, "persistentData");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        internal static void _setPersistentDataPath(string _path) { _g_sPersistentDataPath = _path; }

        public static int targetFrameRate { get; set; } = -1;

        public static bool runInBackground { get; set; }

        public static NetworkReachability internetReachability
        {
            get
            {
                return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable()
                    ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
            }
        }

        // There is no browser here: the address is logged.
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }

        // The engine loop stops at the end of the frame, after OnApplicationQuit.
        public static void Quit()
        {
            EngineLoop._requestQuit();
        }
    }
}
