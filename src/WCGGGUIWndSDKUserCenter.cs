/*
 * Shows the SDK user-center menu on the ADDITION layer. Init wraps wnd.userCenterGrid in a
 * WCGGGUIWndSDKUserCenterGrid and hooks the back button; each show shows the grid and rebuilds its
 * rows from the SDK's user-center message list. Back rolls back the UI queue the same way Esc
 * does.
 */
using UnityEngine;
using GarvaFen;
using Common;

public class WCGGGUIWndSDKUserCenter : _AWCGGGUIBasicWnd<WCGGGUIMonoSDKUserCenter> {
	//下面的为自定义变量和方法


    private static WCGGGUIWndSDKUserCenter _g_instance = new WCGGGUIWndSDKUserCenter();

    private WCGGGUIWndSDKUserCenterGrid _m_wSDKUserCenterGrid;

    public WCGGGUIWndSDKUserCenter() : base (EALUIWndLayer.ADDITION) { }

    public static WCGGGUIWndSDKUserCenter instance {
        get {
            if( _g_instance == null ) {
                _g_instance = new WCGGGUIWndSDKUserCenter();
            }
            return _g_instance;
        }
    }

	protected override string _monoAssetPath {
        get {
            return WCGGGUIMonoSDKUserCenter.assetPath;
        }
    }

    protected override string _monoObjName {
        get {
            return WCGGGUIMonoSDKUserCenter.objName;
        }
    }

    protected override ALResourceCore _resourceCore {
        get {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onDiscard()
    {
        if(_m_wSDKUserCenterGrid != null)
        {
            _m_wSDKUserCenterGrid.discard();
        }
        _m_wSDKUserCenterGrid = null;
    }

	protected override void _onHideWnd()
	{
	}

    protected override void _onReset()
    {
        if(_m_wSDKUserCenterGrid != null)
        {
            _m_wSDKUserCenterGrid.resetWnd();
        }
    }

    /// <summary>
    /// The refresh is outside the null check, so it depends on _onWndInitDone having created the
    /// grid.
    /// </summary>
    protected override void _onShowWnd()
    {
        if(_m_wSDKUserCenterGrid != null)
        {
            _m_wSDKUserCenterGrid.showWnd();
        }

        _m_wSDKUserCenterGrid.refreshGrid();
    }
	
	protected override void _onWndInitDone()
	{
		if( null == wnd ) {
			return;
		}

        _m_wSDKUserCenterGrid = new WCGGGUIWndSDKUserCenterGrid(wnd.userCenterGrid);

		ALUGUICommon.combineBtnClick(wnd.btnBack, _onClickBackBtn);
	}

	private void _onClickBackBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
}
