// Stand-in for the Unity engine (UnityEngine.dll): the assets of the player's Resources folders,
// read from one view file, "resources.json" in the assets folder (Application.streamingAssetsPath),
// whose keys are the Resources paths (README.md, "Views and data").
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static ViewFile _g_vfFile = null;
        static readonly object _g_lock = new object();

        static ViewFile _file
        {
            get
            {
                lock (_g_lock)
                {
                    if (null == _g_vfFile)
                    {
                        string path = Path.Combine(Application.streamingAssetsPath, "resources.json");
                        if (File.Exists(path))
                            _g_vfFile = ViewFile.parse(File.ReadAllBytes(path), path);
                        if (null == _g_vfFile)
                            _g_vfFile = ViewFile.empty(path);
                    }
                    return _g_vfFile;
                }
            }
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            return _file.load(path, systemTypeInstance);
        }

        internal static void _reset()
        {
            lock (_g_lock)
            {
                if (null != _g_vfFile)
                    _g_vfFile.destroyLoaded();
                _g_vfFile = null;
            }
        }
    }
}
