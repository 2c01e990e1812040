using System;
using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// Loads the prefabs of the windows: from their asset bundle through the resource core, or,
    /// when isLoadFromLocal is set (an editor mode; this runtime never sets it), the prefab itself
    /// from the local Resources folder at "bundle path/object name".
    /// </summary>
    public class ALUIWndLoaderMgr
    {
        private static ALUIWndLoaderMgr _g_instance = new ALUIWndLoaderMgr();
        public static ALUIWndLoaderMgr instance { get { if (null == _g_instance) { _g_instance = new ALUIWndLoaderMgr(); } return _g_instance; } }

        private bool _m_bIsLoadFromLocal;

        protected ALUIWndLoaderMgr()
        {
            _m_bIsLoadFromLocal = false;
        }

        public bool isLoadFromLocal { get { return _m_bIsLoadFromLocal; } }

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// A bundle load calls _delegate (and _lateDelegate after it, as the resource core does);
        /// a local load calls _localDelegate with the prefab, null when it is missing.
        /// </summary>
        public void loadAsset(string _assetPath, string _objName, _assetDownloadedDelegate _delegate, _assetDownloadedDelegate _lateDelegate
            , Action<GameObject> _localDelegate, ALResourceCore _resourceCore)
        {
            if (_m_bIsLoadFromLocal)
            {
                if (null != _localDelegate) _localDelegate(Resources.Load<GameObject>(_assetPath + "/" + _objName));
                return;
            }

            if (null == _resourceCore)
            {
                if (null != _delegate) _delegate(false, null);
                return;
            }
            _resourceCore.loadAsset(_assetPath, _delegate, _lateDelegate);
        }

        /// <summary>
        /// Loads the prefab and places a copy of it under _parent; the delegate gets the copy, or
        /// null when the prefab could not be loaded.
        /// </summary>
        public void loadPrefabObj(string _assetPath, string _objName, Transform _parent, ALResourceCore _resourceCore, Action<GameObject> _delegate)
        {
            Action<GameObject> instantiateDelegate = (GameObject _prefab) =>
            {
                if (null == _prefab)
                {
                    Debug.LogError("Load prefab: " + _assetPath + " object: " + _objName + " fail!");
                    _delegate(null);
                    return;
                }
                GameObject curGo = UnityEngine.Object.Instantiate(_prefab, _parent, false);
                curGo.name = _objName;
                _delegate(curGo);
            };

            loadAsset(_assetPath, _objName
                , (bool _isSuc, ALAssetBundleObj _assetObj) => instantiateDelegate(_isSuc && null != _assetObj ? _assetObj.load(_objName) as GameObject : null)
                , null, instantiateDelegate, _resourceCore);
        }
    }
}
