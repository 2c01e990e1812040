/*
 * Loads a player honor badge view from an asset bundle. The bundle callback instantiates the named
 * prefab, wraps its WCGGGUIMonoPlayerHonorShow component, parents it under the given root and
 * hides it. Failures still mark the load done with wnd left null. setHonorNum is the step that
 * fills the count and makes the badge visible, so it must come after the load completes.
 */
#region Assets -- Custom lib functions.
using GarvaFen;
using UnityEngine;
#endregion // Assets -- Custom lib functions.

public class WCGGPlayerHonorInfo : GarvaFen._AALBasicLoadObj
{
    //=========================================================
    private WCGCommonAssetPathInfo _m_AssetInfo = null;
    private Transform _m_parent = null;
    private WCGGGUIWndPlayerHonorShow _m_wnd = null;

    //=========================================================
    public WCGGPlayerHonorInfo(WCGCommonAssetPathInfo _info, Transform _parent)
    {
        _m_AssetInfo = _info;
        _m_parent = _parent;
        _m_wnd = null;
    }

    //=========================================================
    public WCGCommonAssetPathInfo noticeInfo 
    { get { return _m_AssetInfo; } }

    public WCGGGUIWndPlayerHonorShow wnd 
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
        // Instantiate or component lookup failures end the load silently, without a log line.
        if( null==curWndGo ) { _setLoadDone(); return; }
        WCGGGUIMonoPlayerHonorShow curWnd = curWndGo.GetComponent<WCGGGUIMonoPlayerHonorShow>();
        if( null==curWnd ) { _setLoadDone(); return; }
        _m_wnd = new WCGGGUIWndPlayerHonorShow( curWnd );
        // Local position and scale are reset after parenting because SetParent keeps the world
        // transform by default.
        _m_wnd.go.transform.SetParent( _m_parent );
        _m_wnd.go.transform.localPosition = Vector3.zero;
        _m_wnd.go.transform.localScale = Vector3.one;
        _m_wnd.hideWnd();
        _setLoadDone();
    }

    protected override void _discard()
    {
        if(_m_wnd!=null) { _m_wnd.discard(); }
        _m_wnd = null;
    }

    /// <summary>
    /// 设置标记数量
    /// </summary>
    /// <param name="_honorNum"></param>
    public void setHonorNum(int _honorNum)
    {
        // Before loading finishes, or after a failed load, there is no view, so the count is
        // dropped and nothing shows.
        if (_m_wnd == null) { return; }
        _m_wnd.setPlayerHonorTime(_honorNum);

        // The view was hidden at load, so this is where the badge becomes visible.
        _m_wnd.showWnd();
    }
}
