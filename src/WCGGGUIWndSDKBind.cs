/*
 * Hosts the account-binding grid on the ADDITION layer. Init wraps wnd.bindGrid in a
 * WCGGGUIWndSDKBindGrid and hooks the back button; each show then shows the grid and rebuilds its
 * entries from the SDK's login platform list. Back quits the SDK addition scene instead of rolling
 * back the UI queue.
 */
using UnityEngine;
using GarvaFen;
using Common;

public class WCGGGUIWndSDKBind : _AWCGGGUIBasicWnd<WCGGGUIMonoSDKBind> {
	//下面的为自定义变量和方法


    private static WCGGGUIWndSDKBind _g_instance = new WCGGGUIWndSDKBind();

    private WCGGGUIWndSDKBindGrid _m_wSDKBindGrid;

    public WCGGGUIWndSDKBind() : base (EALUIWndLayer.ADDITION) { }

    public static WCGGGUIWndSDKBind instance {
        get {
            if( _g_instance == null ) {
                _g_instance = new WCGGGUIWndSDKBind();
            }
            return _g_instance;
        }
    }

	protected override string _monoAssetPath {
        get {
            return WCGGGUIMonoSDKBind.assetPath;
        }
    }

    protected override string _monoObjName {
        get {
            return WCGGGUIMonoSDKBind.objName;
        }
    }

    protected override ALResourceCore _resourceCore {
        get {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onDiscard()
    {
        if(_m_wSDKBindGrid != null)
        {
            _m_wSDKBindGrid.discard();
        }
        _m_wSDKBindGrid = null;
    }

	protected override void _onHideWnd()
	{
	}

    protected override void _onReset()
    {
        if(_m_wSDKBindGrid != null)
        {
            _m_wSDKBindGrid.resetWnd();
        }
    }

    /// <summary>
    /// The grid is created only in _onWndInitDone, and the refresh call is outside the null check,
    /// so show depends on init having run with a built window.
    /// </summary>
    protected override void _onShowWnd()
    {
        if(_m_wSDKBindGrid != null)
        {
            _m_wSDKBindGrid.showWnd();
        }

        _m_wSDKBindGrid.refreshSDKLoginGrid();
    }
	
	protected override void _onWndInitDone()
	{
		if( null == wnd ) {
			return;
		}

        _m_wSDKBindGrid = new WCGGGUIWndSDKBindGrid(wnd.bindGrid);

		ALUGUICommon.combineBtnClick(wnd.btnBack, _onClickBackBtn);
	}

	private void _onClickBackBtn(GameObject _go)
    {
        // Leaves by quitting the scene rather than rolling back the UI queue, which is what the
        // user center window does.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSDK>.instance.quitScene();
    }
}
