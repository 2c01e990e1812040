/*
 * Loads one UI prefab named by an asset path record and sets it up under a given parent. _loadOp
 * starts an asynchronous asset load, and _loadUIDelegate receives the bundle, instantiates the
 * named object, wraps its prefab-show component in a window, and parents and centres it. It then
 * shifts its sprite sorting orders by the parent's order and leaves it hidden. The caller reads
 * the window through wnd or gradeWnd, which return the same field, and _discard releases it.
 */
using System;
using UnityEngine;

using GarvaFen;

public class WCGGChapterLoadInfo : _AALBasicLoadObj
{
    public WCGGChapterLoadInfo(WCGCommonAssetPathInfo _info, Transform _parent,int _parentOrderInLayer)
    {
        _m_AssetInfo = _info;
        _m_parent = _parent;
        _m_iparentOrderInlayer = _parentOrderInLayer;
        // The window stays null until the load callback builds it, so readers must check for null.
        _m_wnd = null;
    }

    public WCGGGUIWndCommonPrefabShow gradeWnd
    {
        get
        {
            return _m_wnd;
        }
    }

    public WCGCommonAssetPathInfo noticeInfo
    {
        get
        {
            return _m_AssetInfo;
        }
    }

    public WCGGGUIWndCommonPrefabShow wnd
    {
        get
        {
            return _m_wnd;
        }
    }

    protected override void _loadOp()
    {
        // The result arrives later in _loadUIDelegate, not in this call.
        WCGGameResCore.instance.loadAsset( _m_AssetInfo.assetPath, _loadUIDelegate, null );
    }

    /// <summary>
    /// Load completion is marked on every path; after a missing object or component `wnd` stays
    /// null.
    /// </summary>
    protected void _loadUIDelegate(bool _isSuc, ALAssetBundleObj _assetObj)
    {
        if (!_isSuc)
        {
            Debug.LogError("Load GUI Assset: " + _m_AssetInfo.assetPath + " res file load fail!");
            _setLoadDone();
            return;
        }

        GameObject prefabObj = _assetObj.load(_m_AssetInfo.wndObjName) as GameObject;
        if (null == prefabObj)
        {
            Debug.LogError("load res: " + _m_AssetInfo.wndObjName + " error!");
            _setLoadDone();
            return;
        }

        GameObject prefabItem = UnityEngine.Object.Instantiate(prefabObj);
        if (null == prefabItem)
        {
            _setLoadDone();
            return;
        }

        WCGGGUIMonoCommonPrefabShow mono = prefabItem.GetComponent<WCGGGUIMonoCommonPrefabShow>();
        if (null == mono)
        {
            _setLoadDone();
            return;
        }

        _m_wnd = new WCGGGUIWndCommonPrefabShow(mono);
        // Parenting happens before the position and scale are set, so the zero position and unit
        // scale are relative to _m_parent.
        _m_wnd.go.transform.SetParent(_m_parent);
        _m_wnd.go.transform.localPosition = Vector3.zero;
        _m_wnd.go.transform.localScale = Vector3.one;
        if (null != _m_wnd.wnd && null!=_m_wnd.wnd.srSpriteRendererList)
        {
            SpriteRenderer renderer = null;
            for (int i = 0; i < _m_wnd.wnd.srSpriteRendererList.Count;i++ )
            {
                renderer = _m_wnd.wnd.srSpriteRendererList[i];
                if (null == renderer)
                {
                    continue;
                }

                // Adds the parent's order to the order each renderer already has in the prefab.
                // For example, parent 10 and renderer 3 give 13. It runs once on a new instance,
                // so the offset is not applied twice.
                renderer.sortingOrder = _m_iparentOrderInlayer + renderer.sortingOrder;
            }
        }

        // The window is left hidden, and showing it is up to the caller once the load is done.
        _m_wnd.hideWnd();

        _setLoadDone();
    }

    /// <summary>
    /// Releases the built window and clears the field, so later reads of wnd return null.
    /// </summary>
    protected override void _discard()
    {
        if (_m_wnd != null)
        {
            _m_wnd.discard();
        }

        _m_wnd = null;
    }

    private WCGCommonAssetPathInfo _m_AssetInfo;
    private Transform _m_parent;
    int _m_iparentOrderInlayer;
    private WCGGGUIWndCommonPrefabShow _m_wnd;
}
