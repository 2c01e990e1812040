/*
 * Draws one SDK login platform entry: an icon sprite wrapper, a name label, and markers for the
 * last-used and previously used platforms. refreshItem fills these from the platform info and
 * stores its login type. In LAST_AND_MORE it hides the item unless the item is the last-used
 * platform. Clicking the login button sends the stored type to the SDK login request.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 开始界面菜单
/// </summary>
public class WCGPGUIWndSDKLoginGridItem : _AWCCGGGUIBasicSubWnd<WCGPGUIMonoSDKLoginGridItem>
{
    WCGPGuiWndSprite _m_wLoginIcon;
    /// <summary>
    /// Set at the end of refreshItem; a click before any refresh sends the enum's default value.
    /// </summary>
    EWCGAppLoginPlatformType _m_eLoginType;
    
    public WCGPGUIWndSDKLoginGridItem(WCGPGUIMonoSDKLoginGridItem _wnd) : base(_wnd)
	{}

    protected override void _onDiscard()
    {
        if (_m_wLoginIcon!=null)
        {
            _m_wLoginIcon.discard();
        }
        _m_wLoginIcon = null;
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wLoginIcon != null)
        {
            // Reset drops the icon's texture but keeps the wrapper for the next refresh.
            _m_wLoginIcon.discardTexture();
        }
    }

    protected override void _onShowWnd()
    {
        if (_m_wLoginIcon != null)
        {
            _m_wLoginIcon.showWnd();
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        // The icon wrapper exists only when the mono has imgLoginIcon.
        if (null != wnd.imgLoginIcon)
        {
            _m_wLoginIcon = new WCGPGuiWndSprite(wnd.imgLoginIcon);
        }
        ALUGUICommon.combineBtnClick(wnd.btnLogin, _onClickLoginBtn);
    }

    private void _onClickLoginBtn(GameObject _go)
    {
            WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.reqLogin(_m_eLoginType);
    }

    #region 公共逻辑
    public void refreshItem(WCGSDKLoginPlatformInfo _loginInfo, EWCGSDKLoginShowType _showType)
    {
        // This returns before the login type is stored when the icon wrapper is missing, so such
        // an item never gets a type set.
        if (null == wnd || _m_wLoginIcon == null || _loginInfo == null)
        {
            return;
        }

        if (_m_wLoginIcon != null)
        {
            _m_wLoginIcon.setTexture(_loginInfo.loginIcon);
        }

        ALUGUICommon.setLabelTxt(wnd.txtName, _loginInfo.loginName);

        // When the type matches the last login, the last-login marker shows and the item stays
        // visible in both modes; the ever-login marker is not changed in that branch.
        if (WCGSDKLocalAllLoginData.instance.getLastLoginType() == _loginInfo.loginType)
        {
            ALUGUICommon.setGameObjEnable(wnd.lastLoginShowList, true);
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.lastLoginShowList, false);
            // For any other platform, the ever-login marker follows whether that platform was ever
            // logged into locally.
            ALUGUICommon.setGameObjEnable(wnd.everLoginShowList, WCGSDKLocalAllLoginData.instance.getIsPlatEverLogin(_loginInfo.loginType));

            if (_showType == EWCGSDKLoginShowType.LAST_AND_MORE)
            {
                // This runs after the grid has shown the item, so in LAST_AND_MORE only the
                // last-used entry stays visible.
                hideWnd();
            }
        }
        _m_eLoginType = _loginInfo.loginType;
    }
    #endregion
}
