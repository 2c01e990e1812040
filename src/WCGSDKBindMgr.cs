/*
 * Decides when to prompt a guest to bind their account. isBindGuest is true only when the SDK is
 * in use, the login type is GUEST and the guest is not yet bound. autoCheckGuestBind shows the
 * prompt at most once per manager instance and defers while an out-of-combat tutorial is running.
 * The forced prompt skips those checks and sends a forced bind request when the player accepts.
 */
using UnityEngine;


/// <summary>
/// SDK绑定管理器
/// </summary>
public class WCGSDKBindMgr : WCGSingleton<WCGSDKBindMgr> {
    /// <summary>
    /// Starts true and is cleared the first time the automatic prompt is actually shown.
    /// </summary>
    private bool _m_bIsFristCheckGuestBindByAuto;

    public WCGSDKBindMgr() 
    {
        _m_bIsFristCheckGuestBindByAuto = true;
    }

    /// <summary>
    /// 检查游客账号绑定
    /// </summary>
    /// <returns></returns>
    public bool isBindGuest()
    {
        // Despite its name, a true result means binding is still needed.
        if (!WCGSingleton<WCGSDKDataMgr>.instance.isUseSDK())
        {
            return false;
        }

        if (WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType != EWCGAppLoginPlatformType.GUEST)
        {
            return false;
        }

        if (WCGSingleton<WCGSDKDataMgr>.instance.isBindGuest)
        {
            return false;
        }

        return true;
    }

    private void _showGuestBindWnd()
    {

        if (!isBindGuest())
        {
            return;
        }

        // Refuse has no action; bind enters the SDK addition scene in its bind mode.
        WCGPMesMgr.instance.showTwoBtnMes( WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guestbindtip"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*refuse"), null, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*bind"), delegate () {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSDK>.instance.EnterSceneForSDKBind();
        } );

    }

    /// <summary>
    /// 自动检查游客绑定
    /// </summary>
    public void autoCheckGuestBind()
    {
        if (!isBindGuest())
        {
            return;
        }

        if (!_m_bIsFristCheckGuestBindByAuto)
        {
            return;
        }

        // A running tutorial returns before the flag is cleared, so a later call can still show
        // the prompt.
        if (WCGSingleton<WCGOutCombatTutorialMgr>.instance.curTutorial != null)
        {
            return;
        }

        // The flag is cleared before the prompt appears, so a refusal does not bring it back
        // automatically.
        _m_bIsFristCheckGuestBindByAuto = false;

        _showGuestBindWnd();
    }

    /// <summary>
    /// 关闭游客提示界面
    /// </summary>
    public void closeGuestBindWnd()
    {
        // Quits the SDK addition scene only when it has been entered; otherwise it does nothing.
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSDK>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSDK>.instance.quitScene();
        }
    }

    /// <summary>
    /// 显示强制绑定
    /// </summary>
    public void showGuestForcedBindWnd( EWCGAppLoginPlatformType _loginType )
    {
        // Unlike the automatic prompt, this runs no isBindGuest check. Accepting sends a forced
        // bind request for the given type, and refusing does nothing.
        WCGPMesMgr.instance.showTwoBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guestforcedbindtip"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*refuse"), null, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*bind"), delegate () {
            WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.reqForcedBindGuest(_loginType);
        });
    }
}
