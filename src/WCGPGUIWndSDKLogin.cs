/*
 * Runs the SDK login window, which switches a platform grid between a compact view and the full
 * list. Showing the window shows the grid wrapper and asks for LAST_AND_MORE. refreshSDKLoginGrid
 * falls back to ALL when no local login data exists, passes the final mode to the grid, and swaps
 * which of the "more" and "simple" toggle items is visible. The two buttons, wired when the mono
 * finishes init, simply ask again for ALL or LAST_AND_MORE.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGPGUIWndSDKLogin : _AWCGPGUIBasicWnd<WCGPGUIMonoSDKLogin>
{
    #region 单例相关
    private static WCGPGUIWndSDKLogin _g_instance = new WCGPGUIWndSDKLogin();
    public static WCGPGUIWndSDKLogin instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGPGUIWndSDKLogin();
            }
            return _g_instance;
        }
    }
    #endregion

    //============================================
    private WCGPGUIWndSDKLoginGrid _m_wSDKLoginGrid;
    //============================================
    
    public WCGPGUIWndSDKLogin() : base(EALUIWndLayer.NORMAL)
    {
    }
    
    protected override string _monoAssetPath
    {
        get { return WCGPGUIMonoSDKLogin.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGPGUIMonoSDKLogin.objName; }
    }
    
	protected override ALResourceCore _resourceCore
	{
		get { return WCGPlatResCore.instance; }
	}

    /// <summary>
    /// Releases the grid wrapper and nulls it; refreshSDKLoginGrid cannot run again until
    /// _onWndInitDone builds a new one.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wSDKLoginGrid != null)
        {
            _m_wSDKLoginGrid.discard();
        }
        _m_wSDKLoginGrid = null;
    }

    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// Forwarded to the grid, whose reset clears its item list.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wSDKLoginGrid != null)
        {
            _m_wSDKLoginGrid.resetWnd();
        }
    }

    protected override void _onShowWnd()
    {
        if (_m_wSDKLoginGrid != null)
        {
            _m_wSDKLoginGrid.showWnd();
        }
        // refreshSDKLoginGrid uses _m_wSDKLoginGrid and wnd without null checks, so it requires
        // _onWndInitDone to have built the grid first.
        refreshSDKLoginGrid(EWCGSDKLoginShowType.LAST_AND_MORE);

        if (null != wnd)
        {
            // This runs after the refresh, so whatever mode the refresh chose, moreLoginItem is
            // enabled once the window has been shown.
            ALUGUICommon.setGameObjEnable(wnd.moreLoginItem, true);
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        // The grid wraps the mono's loginGrid container and exists only once the window mono is
        // loaded.
        _m_wSDKLoginGrid = new WCGPGUIWndSDKLoginGrid(wnd.loginGrid);

        ALUGUICommon.combineBtnClick(wnd.moreLoginClick, _onClickMoreBtn);
        ALUGUICommon.combineBtnClick(wnd.simpleLoginClick, _onClickSimpleBtn);
    }

    public void refreshSDKLoginGrid(EWCGSDKLoginShowType _showType)
    {
        // For example, with no saved login data a LAST_AND_MORE request becomes ALL, so every
        // platform is listed and the simple toggle is offered instead of more.
        if (_showType == EWCGSDKLoginShowType.LAST_AND_MORE && !WCGSDKLocalAllLoginData.instance.haveData)
        {
            _showType = EWCGSDKLoginShowType.ALL;
        }
        _m_wSDKLoginGrid.refreshSDKLoginGrid(_showType);

        // Exactly one toggle item is visible: ALL offers simple, and any other mode offers more.
        if (_showType == EWCGSDKLoginShowType.ALL)
        {
            ALUGUICommon.setGameObjEnable(wnd.moreLoginItem, false);
            ALUGUICommon.setGameObjEnable(wnd.simpleLoginItem, true);
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.moreLoginItem, true);
            ALUGUICommon.setGameObjEnable(wnd.simpleLoginItem, false);
        }

    }


    #region 交互监听
    /// <summary>
    /// 点击更多按钮
    /// </summary>
    private void _onClickMoreBtn(GameObject _go)
    {
        // Expands the grid to every platform.
        refreshSDKLoginGrid(EWCGSDKLoginShowType.ALL);
    }

    /// <summary>
    /// 点击简易按钮
    /// </summary>
    /// <param name="_go"></param>
    private void _onClickSimpleBtn(GameObject _go)
    {
        // Collapses the grid back to the compact mode, which still falls back to ALL without saved
        // data.
        refreshSDKLoginGrid(EWCGSDKLoginShowType.LAST_AND_MORE);
    }

    #endregion
}
