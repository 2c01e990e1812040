using System;
using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// One ScriptableObject loaded from an asset bundle: init loads object _objName of bundle
    /// _resPath through _resCore into obj, then calls the done delegate (also when the load fails,
    /// leaving obj null).
    /// </summary>
    public abstract class _ATALBasicSingleRefObj<T> where T : ScriptableObject
    {
        private T _m_oObj = null;

        protected abstract ALResourceCore _resCore { get; }
        protected abstract string _resPath { get; }
        protected abstract string _objName { get; }

        public T obj { get { return _m_oObj; } }

        public void init(Action _doneDelegate)
        {
            _resCore.loadAsset(_resPath, (bool _isSuc, ALAssetBundleObj _assetObj) =>
            {
                if (_isSuc && null != _assetObj)
                {
                    _m_oObj = _assetObj.load(_objName) as T;
                }
                if (null == _m_oObj)
                {
                    Debug.LogError("Load ref obj: " + _resPath + " - " + _objName + " fail!");
                }
                if (null != _doneDelegate)
                {
                    _doneDelegate();
                }
            });
        }
    }
}
