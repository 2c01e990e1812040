using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// The patches of one resource core: the folder under persistentDataPath where downloaded
    /// asset bundles (and the files the game exports from bundles) are kept, and the version list
    /// of the patched bundles, saved as patch_version.json in that folder. Patches are added from
    /// unzip threads, so the list is locked.
    /// </summary>
    public class ALResourcePatchInfo
    {
        private const string versionFileName = "patch_version.json";

        private ALResourceCore _m_rcResourceCore;
        private string _m_sPatchLocalFullPath;
        private readonly object _m_tLock = new object();
        private Dictionary<string, ALAssetBundleVersionInfo> _m_dPatchVersionMap = new Dictionary<string, ALAssetBundleVersionInfo>();

        public ALResourcePatchInfo(ALResourceCore _resourceCore, string _patchLocalFullPath)
        {
            _m_rcResourceCore = _resourceCore;
            _m_sPatchLocalFullPath = _patchLocalFullPath;
            readVersionList();
        }

        public string patchLocalFullPath { get { return _m_sPatchLocalFullPath; } }

        public string getPatchFilePath(string _assetPath)
        {
            return _m_sPatchLocalFullPath + "/" + _assetPath;
        }

        /// <summary>
        /// The version of the patched bundle, 0 when the bundle is not patched (the one shipped in
        /// streamingAssets is used).
        /// </summary>
        public long getPatchVersion(string _assetPath)
        {
            lock (_m_tLock)
            {
                ALAssetBundleVersionInfo _info = null;
                if (_m_dPatchVersionMap.TryGetValue(_assetPath, out _info))
                {
                    return _info.versionNum;
                }
                return 0;
            }
        }

        public bool hasPatch(string _assetPath)
        {
            lock (_m_tLock)
            {
                return _m_dPatchVersionMap.ContainsKey(_assetPath);
            }
        }

        /// <summary>
        /// Loads the bundle from its patch file; false when the bundle is not patched.
        /// </summary>
        public bool loadAsset(string _assetPath, _assetDownloadedDelegate _delegate, _assetDownloadedDelegate _lateDelegate)
        {
            if (!hasPatch(_assetPath))
            {
                return false;
            }
            _m_rcResourceCore._loadAssetFile(_assetPath, getPatchFilePath(_assetPath), _delegate, _lateDelegate);
            return true;
        }

        /// <summary>
        /// Records a bundle whose patch file is in place and saves the list.
        /// </summary>
        public void addPatch(ALAssetBundleVersionInfo _versionInfo)
        {
            lock (_m_tLock)
            {
                _m_dPatchVersionMap[_versionInfo.assetPath] = _versionInfo;

                List<ALAssetBundleVersionInfo> _list = new List<ALAssetBundleVersionInfo>(_m_dPatchVersionMap.Values);
                Directory.CreateDirectory(_m_sPatchLocalFullPath);
                File.WriteAllText(_m_sPatchLocalFullPath + "/" + versionFileName, JsonMapper.ToJson(_list));
            }
        }

        /// <summary>
        /// Reads the saved list again; a missing or broken list means no patches.
        /// </summary>
        public void readVersionList()
        {
            lock (_m_tLock)
            {
                _m_dPatchVersionMap.Clear();
                string _path = _m_sPatchLocalFullPath + "/" + versionFileName;
                if (!File.Exists(_path))
                {
                    return;
                }
                try
                {
                    List<ALAssetBundleVersionInfo> _list = JsonMapper.ToObject<List<ALAssetBundleVersionInfo>>(File.ReadAllText(_path));
                    for (int i = 0; null != _list && i < _list.Count; i++)
                    {
                        if (null != _list[i] && !string.IsNullOrEmpty(_list[i].assetPath))
                        {
                            _m_dPatchVersionMap[_list[i].assetPath] = _list[i];
                        }
                    }
                }
                catch (System.Exception _e)
                {
                    Debug.LogError("Read patch version list: " + _path + " fail: " + _e.Message);
                }
            }
        }
    }
}
