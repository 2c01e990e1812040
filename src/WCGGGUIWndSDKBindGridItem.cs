/*
 * Shows one login platform's icon and name, and a click asks the SDK protocol manager to bind the
 * guest account to that platform. The login type used by the click is whatever the last successful
 * refreshItem stored.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndSDKBindGridItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoSDKBindGridItem> {
	//下面的为自定义变量和方法

    private EWCGAppLoginPlatformType _m_eLoginType;
    private WCGPGuiWndSprite _m_wLoginIcon;

    public WCGGGUIWndSDKBindGridItem(WCGGGUIMonoSDKBindGridItem _wnd) : base(_wnd) { }

    protected override void _onDiscard()
    {
        if(_m_wLoginIcon != null)
        {
            _m_wLoginIcon.discard();
        }
        _m_wLoginIcon = null;
    }

	protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// Reset frees only the icon texture and keeps the sprite wrapper; discard releases the wrapper
    /// as well.
    /// </summary>
    protected override void _onReset()
    {
        if(_m_wLoginIcon != null)
        {
           _m_wLoginIcon.discardTexture(); 
        }
    }

    protected override void _onShowWnd()
    {
        if(_m_wLoginIcon != null)
        {
           _m_wLoginIcon.showWnd();
        }
    }

    protected override void _onWndInitDone()
    {
        if(null == wnd)
        {
            return;
        }

        _m_wLoginIcon = new WCGPGuiWndSprite(wnd.imgLoginIcon);

        ALUGUICommon.combineBtnClick(wnd.btnLogin, _onClickLoginBtn);
    }

    /// <summary>
    /// Before any refresh succeeds, this sends the enum's default value.
    /// </summary>
    private void _onClickLoginBtn(GameObject _go)
    {
        WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.reqBindGuest(_m_eLoginType);
    }

    public void refreshItem(WCGSDKLoginPlatformInfo _loginInfo)
    {
        if(null == wnd || _m_wLoginIcon == null || _loginInfo == null)
        {
            return;
        }

        // A platform with no icon leaves whatever texture a previous refresh set.
        if(_loginInfo.loginIcon != null)
        {
            _m_wLoginIcon.setTexture(_loginInfo.loginIcon);
        }

        ALUGUICommon.setLabelTxt(wnd.txtName, _loginInfo.loginName);
        // An early return above leaves the login type from the previous refresh in place.
        _m_eLoginType = _loginInfo.loginType;
    }
}
