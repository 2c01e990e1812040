using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

/// <summary>
/// One table of the game's data: the rows of the ScriptableObject _objName in the bundle
/// _assetPath, loaded through _resCore and looked up by their ref id. init reports done once the
/// rows are in, or the row type through _onFail when the bundle or the object can't be loaded. A
/// null row is left out; of two rows with one id the later wins.
/// </summary>
public class WCGBaseMapRefCore<T> : _IWCGInitRefObj where T : class, _IALBasicRefObj
{
    private ALResourceCore _m_rcResCore;
    private string _m_sAssetPath;
    private string _m_sObjName;

    /// <summary>
    /// The rows in table order.
    /// </summary>
    protected List<T> _m_lRefList = new List<T>();
    private Dictionary<long, T> _m_dicRefMap = new Dictionary<long, T>();

    public WCGBaseMapRefCore(ALResourceCore _resCore, string _assetPath, string _objName)
    {
        _m_rcResCore = _resCore;
        _m_sAssetPath = _assetPath;
        _m_sObjName = _objName;
    }

    public void init(Action _call, Action<Type> _onFail)
    {
        _m_rcResCore.loadAsset(_m_sAssetPath, (bool _isSuc, ALAssetBundleObj _assetObj) =>
        {
            _TALSOBasicRefSet<T> refSet = null;
            if (_isSuc && null != _assetObj)
                refSet = _assetObj.load(_m_sObjName) as _TALSOBasicRefSet<T>;

            if (null == refSet)
            {
                Debug.LogError("Load ref set: " + _m_sAssetPath + " - " + _m_sObjName + " fail!");
                if (null != _onFail)
                    _onFail(typeof(T));
                return;
            }

            _setRefList(refSet.refList);
            if (null != _call)
                _call();
        });
    }

    private void _setRefList(List<T> _refList)
    {
        _m_lRefList.Clear();
        _m_dicRefMap.Clear();
        if (null == _refList)
            return;

        for (int i = 0; i < _refList.Count; i++)
        {
            T refObj = _refList[i];
            if (null == refObj)
                continue;

            _m_lRefList.Add(refObj);
            _m_dicRefMap[refObj._refId] = refObj;
        }
    }

    /// <summary>
    /// The row of _refId, or null when the table has none.
    /// </summary>
    public T getRef(long _refId)
    {
        T refObj = null;
        _m_dicRefMap.TryGetValue(_refId, out refObj);
        return refObj;
    }

    /// <summary>
    /// A new list of every row, in table order.
    /// </summary>
    public List<T> makeNewAllRefList()
    {
        return new List<T>(_m_lRefList);
    }

    public void dealAllRef(Action<T> _dealAction)
    {
        if (null == _dealAction)
            return;

        for (int i = 0; i < _m_lRefList.Count; i++)
        {
            _dealAction(_m_lRefList[i]);
        }
    }
}
