/*
 * Loads one activity's window prefab asynchronously and keeps the wrapper built from it. _loadOp
 * asks WCGGameResCore for the asset bundle. _loadUIDelegate then instantiates the named prefab and
 * wraps its mono component, as an item window for the DEFAULT type or as a detail window for any
 * other type. It parents that copy under the given transform and hides it. Every path through the
 * callback ends in _setLoadDone, after which the caller checks isLoadSuccess before using showWnd,
 * refreshWidow and hideWnd, which act on whichever wrapper exists; _discard releases both.
 */
using System;
using GarvaFen;

public class WCGGActivityWndLoadInfo : _AALBasicLoadObj
{
    private WCGCommonAssetPathInfo _m_AssetInfo;

    private UnityEngine.Transform _m_parent;

    private EWCGGGUIActivityWndType _m_eActivityWndType;
    
    private WCGGGUIWndActivityItemWnd _m_wActivityWnd;
    private WCGGGUIWndActivityItemDetailWnd _m_wActivityDetailWnd;
    //活动的ID
    private long _m_lActivityId;

    /// <summary>
    /// Both wrapper fields stay null until _loadUIDelegate fills one of them, so every public
    /// method null-checks them.
    /// </summary>
    public WCGGActivityWndLoadInfo(long _activityId, EWCGGGUIActivityWndType _type, WCGCommonAssetPathInfo _info, UnityEngine.Transform _parent)
    {
        _m_lActivityId = _activityId;
        _m_eActivityWndType = _type;
        _m_AssetInfo = _info;
        _m_parent = _parent;
        _m_wActivityWnd = null;
        _m_wActivityDetailWnd = null;
    }

    public WCGCommonAssetPathInfo noticeInfo
    {
        get
        {
            return _m_AssetInfo;
        }
    }

    public WCGGGUIWndActivityItemWnd activityWnd
    {
        get
        {
            return _m_wActivityWnd;
        }
    }

    public WCGGGUIWndActivityItemDetailWnd activityDetailWnd
    {
        get
        {
            return _m_wActivityDetailWnd;
        }
    }

    protected override void _loadOp()
    {
        // Passes _loadUIDelegate as the completion callback; no window is built before it runs.
        WCGGameResCore.instance.loadAsset(_m_AssetInfo.assetPath, _loadUIDelegate, null);
    }

    protected void _loadUIDelegate(bool _isSuc, ALAssetBundleObj _assetObj)
    {
        if (!_isSuc)
        {
            UnityEngine.Debug.LogError("Load GUI Assset: " + _m_AssetInfo.assetPath + " res file load fail!");
            _setLoadDone();
            return;
        }
        // The bundle may load while the named object is missing or is not a GameObject; the as
        // cast yields null in both cases.
        UnityEngine.GameObject _goPrefab = _assetObj.load(_m_AssetInfo.wndObjName) as UnityEngine.GameObject;
        if (_goPrefab == null)
        {
            UnityEngine.Debug.LogError("load res: " + _m_AssetInfo.wndObjName + " error!");
            // This return and the returns below still call _setLoadDone, so the load callback runs
            // and finds isLoadSuccess false.
            _setLoadDone();
            return;
        }
        // Works on a fresh copy, so the prefab held by the bundle is left as loaded.
        UnityEngine.GameObject _getUI = UnityEngine.Object.Instantiate(_goPrefab);
        if (_getUI == null)
        {
            _setLoadDone();
            return;
        }

        // Only DEFAULT gets the item window, which also takes the activity id; every other type
        // value goes to the detail branch.
        if (_m_eActivityWndType == EWCGGGUIActivityWndType.DEFAULT)
        {
            WCGGGUIMonoActivityItemWnd _mono = _getUI.GetComponent<WCGGGUIMonoActivityItemWnd>();
            if (_mono == null)
            {
                _setLoadDone();
                return;
            }
            _m_wActivityWnd = new WCGGGUIWndActivityItemWnd(_mono, _m_lActivityId);
            // The local position and scale are reset after parenting, so the copy sits at the
            // parent's origin at unit scale whatever its world transform was.
            _m_wActivityWnd.go.transform.SetParent(_m_parent);
            _m_wActivityWnd.go.transform.localPosition = UnityEngine.Vector3.zero;
            _m_wActivityWnd.go.transform.localScale = UnityEngine.Vector3.one;
            // Starts hidden; the owner decides whether to show it once loading is done.
            _m_wActivityWnd.hideWnd();
        }
        else
        {
            WCGGGUIMonoActivityItemDetailWnd _mono = _getUI.GetComponent<WCGGGUIMonoActivityItemDetailWnd>();
            if (_mono == null)
            {
                _setLoadDone();
                return;
            }
            _m_wActivityDetailWnd = new WCGGGUIWndActivityItemDetailWnd(_mono);
            _m_wActivityDetailWnd.go.transform.SetParent(_m_parent);
            _m_wActivityDetailWnd.go.transform.localPosition = UnityEngine.Vector3.zero;
            _m_wActivityDetailWnd.go.transform.localScale = UnityEngine.Vector3.one;
            _m_wActivityDetailWnd.hideWnd();
        }
        _setLoadDone();
    }

    public void showWnd()
    {
        if (_m_wActivityWnd != null)
        {
            _m_wActivityWnd.showWnd();
        }
        if (_m_wActivityDetailWnd != null)
        {
            _m_wActivityDetailWnd.showWnd();
        }
    }

    public void refreshWidow(WCGActivityInfo _activity)
    {
        // Hidden windows are skipped; the item window refreshes with false, and only the detail
        // window receives the activity data.
        if (_m_wActivityWnd != null && _m_wActivityWnd.isShow)
        {
            _m_wActivityWnd.refresh(false);
        }
        if (_m_wActivityDetailWnd != null && _m_wActivityDetailWnd.isShow)
        {
            _m_wActivityDetailWnd.refreshWindow(_activity);
        }
    }

    public void hideWnd()
    {
        if (_m_wActivityWnd != null)
        {
            _m_wActivityWnd.hideWnd();
        }
        if (_m_wActivityDetailWnd != null)
        {
            _m_wActivityDetailWnd.hideWnd();
        }
    }

    protected override void _discard()
    {
        // Each wrapper is discarded before its reference is dropped, and the id goes back to 0.
        if (_m_wActivityWnd != null)
        {
            _m_wActivityWnd.discard();
        }
        _m_wActivityWnd = null;
        if (_m_wActivityDetailWnd != null)
        {
            _m_wActivityDetailWnd.discard();
        }
        _m_wActivityDetailWnd = null;
        _m_AssetInfo = null;
        _m_parent = null;
        _m_wActivityWnd = null;
        _m_wActivityDetailWnd = null;
        _m_lActivityId = 0;
    }

    public bool isLoadSuccess()
    {
        // Success is judged per type: DEFAULT needs the item window with its mono part,
        // STEP_TEMPLETE_GRID needs the detail window, and any other type reports false.
        if (_m_eActivityWndType == EWCGGGUIActivityWndType.DEFAULT &&
            _m_wActivityWnd != null && _m_wActivityWnd.wnd != null)
        {
            return true;
        }

        if (_m_eActivityWndType == EWCGGGUIActivityWndType.STEP_TEMPLETE_GRID &&
            _m_wActivityDetailWnd != null && _m_wActivityDetailWnd.wnd != null)
        {
            return true;
        }

        return false;
    }
}
