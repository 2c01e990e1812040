/*
 * Loads a grade view from an asset bundle. _loadOp requests the bundle, and the callback loads the
 * named prefab, instantiates it, wraps its WCGGGUIMonoGrade in a WCGGGUIWndGrade, parents it under
 * the given transform and leaves it hidden. Every failure path still marks the load done with wnd
 * left null, so callers must check wnd after loading.
 */
#region Assets -- Custom lib functions.
using GarvaFen;
using UnityEngine;
#endregion // Assets -- Custom lib functions.

public class WCGGGradeLoadInfo : GarvaFen._AALBasicLoadObj
{
    //=========================================================
    private WCGCommonAssetPathInfo _m_AssetInfo = null;
    private Transform _m_parent = null;
    private WCGGGUIWndGrade _m_wnd = null;

    //=========================================================
    public WCGGGradeLoadInfo(WCGCommonAssetPathInfo _info, Transform _parent)
    {
        _m_AssetInfo = _info;
        _m_parent = _parent;
        _m_wnd = null;
    }

    //=========================================================
    public WCGCommonAssetPathInfo noticeInfo 
    { get { return _m_AssetInfo; } }

    public WCGGGUIWndGrade wnd 
    { get { return _m_wnd; } }

    // [AL] Interface implemention -- _ALBasicLoad
    //---------------------------------------------------------
    protected override void _loadOp()
    {
        WCGGameResCore.instance.loadAsset(_m_AssetInfo.assetPath, this._loadUIDelegate);
    }

    protected void _loadUIDelegate( bool _isSuc, GarvaFen.ALAssetBundleObj _assetObj )
    {
        if(!_isSuc)
        {
            // A failed bundle load is logged and ends the load with no window.
            Debug.LogError( "Load GUI Assset: " + _m_AssetInfo.assetPath + " res file load fail!" );
            _setLoadDone();
            return;
        }

        GameObject curScenePrefeb = _assetObj.load( _m_AssetInfo.wndObjName ) as GameObject;
        if( null==curScenePrefeb )
        {
            Debug.LogError( "load res: " + _m_AssetInfo.wndObjName + " error!" );
            _setLoadDone();
            return;
        }

        GameObject curWndGo = GameObject.Instantiate( curScenePrefeb ) as GameObject;
        // Instantiate or component lookup failures end the load without a log line.
        if( null==curWndGo ) { _setLoadDone(); return; }
        WCGGGUIMonoGrade curWnd = curWndGo.GetComponent<WCGGGUIMonoGrade>();
        if( null==curWnd ) { _setLoadDone(); return; }
        _m_wnd = new WCGGGUIWndGrade( curWnd );
        // SetParent keeps the world position by default, so local position and scale are reset to
        // place the view at the parent's origin at unit scale.
        _m_wnd.go.transform.SetParent( _m_parent );
        _m_wnd.go.transform.localPosition = Vector3.zero;
        _m_wnd.go.transform.localScale = Vector3.one;
        // The view starts hidden; showing it is left to the caller.
        _m_wnd.hideWnd();
        _setLoadDone();
    }

    protected override void _discard()
    {
        // Discard destroys the created view, if any.
        if(_m_wnd!=null) { _m_wnd.discard(); }
        _m_wnd = null;
    }
}
