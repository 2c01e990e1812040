// Stand-in for the Unity engine (UnityEngine.dll): an asset bundle. Its file is a plain JSON view
// file (README.md, "Views and data"; see ViewFile).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        static readonly List<AssetBundle> _g_lLoaded = new List<AssetBundle>();

        [NonSerialized] ViewFile _m_vfFile;

        AssetBundle(ViewFile _file, string _name)
        {
            _m_vfFile = _file;
            name = _name;
            lock (_g_lLoaded)
                _g_lLoaded.Add(this);
        }

        // null (with the error logged) when the file is missing or is no view file.
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            ViewFile vf = ViewFile.parse(File.ReadAllBytes(path), path);
            return null == vf ? null : new AssetBundle(vf, Path.GetFileName(path));
        }

        bool _usable
        {
            get
            {
                if (null != _m_vfFile)
                    return true;
                Debug.LogError("AssetBundle " + name + " was unloaded");
                return false;
            }
        }

        public Object LoadAsset(string name)
        {
            return LoadAsset(name, typeof(Object));
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return (T)LoadAsset(name, typeof(T));
        }

        public Object LoadAsset(string name, Type type)
        {
            return _usable ? _m_vfFile.load(name, type) : null;
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            Object[] all = LoadAllAssets(typeof(T));
            T[] r = new T[all.Length];
            for (int i = 0; i < all.Length; i++)
                r[i] = (T)all[i];
            return r;
        }

        public Object[] LoadAllAssets(Type type)
        {
            return _usable ? _m_vfFile.loadAll(type) : new Object[0];
        }

        // With unloadAllLoadedObjects the objects loaded from the bundle are destroyed too.
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (null == _m_vfFile)
                return;
            if (unloadAllLoadedObjects)
                _m_vfFile.destroyLoaded();
            _m_vfFile = null;
            lock (_g_lLoaded)
                _g_lLoaded.Remove(this);
        }

        // The prefab of that name in the first loaded bundle that holds one (a scene: SceneManager),
        // null when none does.
        internal static GameObject _findPrefab(string _name)
        {
            AssetBundle[] all;
            lock (_g_lLoaded)
                all = _g_lLoaded.ToArray();
            foreach (AssetBundle ab in all)
            {
                GameObject go = null == ab._m_vfFile ? null : ab._m_vfFile.load(_name, typeof(GameObject)) as GameObject;
                if (go != null)
                    return go;
            }
            return null;
        }

        internal static void _reset()
        {
            AssetBundle[] all;
            lock (_g_lLoaded)
                all = _g_lLoaded.ToArray();
            foreach (AssetBundle ab in all)
                ab.Unload(true);
        }
    }
}
