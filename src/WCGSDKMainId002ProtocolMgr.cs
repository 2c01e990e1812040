/*
 * Runs the login side of the SDK protocol: it picks an auto-login platform from shared
 * WCGSDKDataMgr state, sends login, auto-login, guest-bind and user-center requests, and handles
 * their results. When WCGPCSDKAccessMgr reports IsEnble, the login and user-center requests go
 * through its methods and a lambda maps its result onto the matching ret method; otherwise they go
 * to WCGSDKAccessMgr.connectUnityToSDK with a main type, a message id, a Ret response object and a
 * payload. A verified login saves the login type, reports an event through processAD and hands an
 * account to WCGPStageLogin. After that it starts the user-center fetch, and guest logins also
 * query their bind state. A failed login ends in the SDK_LOGIN view, sometimes after first
 * offering a guest retry.
 */
using System;
using UnityEngine;

/// <summary>
/// Messages for protocol number = 2
/// </summary>
public class WCGSDKMainId002ProtocolMgr : WCGSingleton<WCGSDKMainId002ProtocolMgr>
{
    /// <summary>
    /// Chooses the platform for auto login in three steps. It starts from lastLoginType. A pending
    /// re-auto-login whose type is not NONE replaces it. If sdkLoginPlatformList holds exactly one
    /// entry, that entry's type replaces both. For example, with lastLoginType GUEST, a pending
    /// GAMECENTER re-login and two list entries, the result is GAMECENTER's info. With a single
    /// list entry, that entry wins. It returns null when the chosen type is NONE or WCGSDKDataMgr
    /// has no info for it.
    /// </summary>
    public WCGSDKLoginPlatformInfo getIsEnableAutoLogin()
    {
        // This is cleared on every call, including calls that return null.
        WCGSingleton<WCGSDKDataMgr>.instance.isFristLogin = false;

        EWCGAppLoginPlatformType mAutoLoginType = WCGSingleton<WCGSDKDataMgr>.instance.lastLoginType;
        if (WCGSingleton<WCGSDKDataMgr>.instance.isReAutoLogin && WCGSingleton<WCGSDKDataMgr>.instance.reAutoLoginType != EWCGAppLoginPlatformType.NONE)
        {
            mAutoLoginType = WCGSingleton<WCGSDKDataMgr>.instance.reAutoLoginType;
            // Clearing the flag makes the re-login override apply to one auto login only.
            WCGSingleton<WCGSDKDataMgr>.instance.isReAutoLogin = false;
        }
        if (WCGSingleton<WCGSDKDataMgr>.instance.sdkLoginPlatformList.Count == 1)
        {
            mAutoLoginType = WCGSingleton<WCGSDKDataMgr>.instance.sdkLoginPlatformList[0].loginType;
        }

        if (mAutoLoginType == EWCGAppLoginPlatformType.NONE)
        { return null; }

        WCGSDKLoginPlatformInfo mSDKLoginPlatformInfo = WCGSingleton<WCGSDKDataMgr>.instance.getSDKLoginPlatformInfo(mAutoLoginType);
        if (mSDKLoginPlatformInfo == null)
        { return null; }

        return mSDKLoginPlatformInfo;
    }


    /// <summary>
    /// 请求自动登录
    /// </summary>
    public void reqAutoLogin(WCGSDKLoginPlatformInfo _loginPlatformInfo)
    {
        // A null info, such as a null result from getIsEnableAutoLogin, returns at once, so no
        // event is logged and the view does not change.
        if (_loginPlatformInfo == null)
        { return; }

        // The begin event carries the platform type name and is logged before the view switches to
        // LOGINING.
        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.SDKLOGIN_BEGIN, _loginPlatformInfo.loginType.ToString(), true, false);
        WCGPUISceneLogin.instance.enterView(UEWCGUISceneLoginViewEnum.LOGINING);

        if (WCGSingleton<WCGPCSDKAccessMgr>.instance.IsEnble)
        {
            // The second argument is true here and false in reqLogin, which separates an auto
            // login from a manual one on this path. Any result other than LOGIN_SUC counts as
            // failure.
            WCGSingleton<WCGPCSDKAccessMgr>.instance.login(_loginPlatformInfo, true, (_sdkCallBackType, _autoLoginData) =>
            {
                retAutoLogin(_sdkCallBackType == EWCGPHPLoginVerifyCallBackType.LOGIN_SUC, _autoLoginData);
            });
        }
        else
        {
            // On the native path the payload is built from the platform info, and the response
            // object is the auto-login Ret type.
            WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK((byte)EWCGSdk2GcMainType.AppSystemSDK, (byte)EWCGSdk2GcMsgId002.ReqAutoLogin,
                                                          new WCGSDK2GC_002_001_RetAutoLogin(),
                                                          WCGGC2SDK_002_001_ReqAutoLogin.makeData(_loginPlatformInfo));
        }
    }
    /// <summary>
    /// 回自动登录
    /// </summary>
    public void retAutoLogin(bool _isSuc, PHPLoginCallBackData _autoLoginData)
    {
        // Success needs all three: the success flag, non-null data, and a state of VERIFY_UID_SUC.
        // Anything else takes the failure branch, including success with null data.
        if (_isSuc && _autoLoginData != null && _autoLoginData.state == (int)EWCGPHPLoginVerifyCallBackState.VERIFY_UID_SUC)
        {
            // The login type is stored both as the last type and in the set of types ever used,
            // before the game-server login starts.
            WCGSDKLocalSave.instance.saveLoginType(_autoLoginData.loginType);
            WCGSDKLocalAllLoginData.instance.saveEverLoginType(_autoLoginData.loginType);
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.SDKLOGIN_SUC, _autoLoginData.loginType.ToString(), true, false);
            _LoginGameServer(_autoLoginData);
            // A guest login goes on to ask for its bind state after the game-server login has been
            // started.
            if (_autoLoginData.loginType == EWCGAppLoginPlatformType.GUEST)
            {
                reqGuestBindState();
            }
        }
        else
        {
            // The guest retry is offered only when the failed platform is not GUEST and the login
            // config lists GUEST. A failed guest login therefore cannot offer itself again, and
            // null data skips straight to the SDK login view.
            if (_autoLoginData != null &&
                _autoLoginData.loginType != EWCGAppLoginPlatformType.GUEST &&
                WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.loginPlatTypeList.Contains(EWCGAppLoginPlatformType.GUEST))
            {
                WCGSDKLoginPlatformInfo mSDKLoginPlatformInfo = WCGSingleton<WCGSDKDataMgr>.instance.getSDKLoginPlatformInfo(_autoLoginData.loginType);
                if (mSDKLoginPlatformInfo == null)
                {
                    // Without platform info there is no loginName to show in the prompt, so it
                    // falls back to the SDK login view.
                    _enterSDKLoginForSDKLoginFailCallBack(_autoLoginData);
                    return;
                }

                // The prompt names the failed platform. The first button starts a manual reqLogin
                // with GUEST. The second button gives up and shows the SDK login view.
                WCGPMesMgr.instance.showTwoBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*sdkplatloginfailpleaseuseguestlogin", mSDKLoginPlatformInfo.loginName),
                                                  WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*reloginforguest"),
                                                  () =>
                                                  {
                                                      reqLogin(EWCGAppLoginPlatformType.GUEST);
                                                  },
                                                  WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*reloginforplatlogin"),
                                                  () =>
                                                  {
                                                      _enterSDKLoginForSDKLoginFailCallBack(_autoLoginData);
                                                  });
            }
            else
            {
                _enterSDKLoginForSDKLoginFailCallBack(_autoLoginData);
            }
        }
    }


    /// <summary>
    /// 请求登录
    /// </summary>
    public void reqLogin(EWCGAppLoginPlatformType _loginType)
    {
        // An unknown login type returns before any event is logged or the view changes.
        WCGSDKLoginPlatformInfo mSDKLoginPlatformInfo = WCGSingleton<WCGSDKDataMgr>.instance.getSDKLoginPlatformInfo(_loginType);
        if (mSDKLoginPlatformInfo == null)
        { return; }

        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.SDKLOGIN_BEGIN, mSDKLoginPlatformInfo.loginType.ToString(), true, false);
        WCGPUISceneLogin.instance.enterView(UEWCGUISceneLoginViewEnum.LOGINING);

        if (WCGSingleton<WCGPCSDKAccessMgr>.instance.IsEnble)
        {
            // The false flag marks a manual login, unlike the true flag in reqAutoLogin. The
            // callback reduces the SDK result to a LOGIN_SUC check.
            WCGSingleton<WCGPCSDKAccessMgr>.instance.login(mSDKLoginPlatformInfo, false, (_sdkCallBackType, _loginData) =>
            {
                retLogin(_sdkCallBackType == EWCGPHPLoginVerifyCallBackType.LOGIN_SUC, _loginData);
            });
        }
        else
        {
            WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK((byte)EWCGSdk2GcMainType.AppSystemSDK, (byte)EWCGSdk2GcMsgId002.ReqLogin,
                                                          new WCGSDK2GC_002_002_RetLogin(),
                                                          WCGGC2SDK_002_002_ReqLogin.makeData(mSDKLoginPlatformInfo));
        }
    }
    /// <summary>
    /// 回登录
    /// </summary>
    public void retLogin(bool _isSuc, PHPLoginCallBackData _loginData)
    {
        // This uses the same acceptance test as retAutoLogin, so the auto-login and manual paths
        // end up in the same saved state.
        if (_isSuc && _loginData != null && _loginData.state == (int)EWCGPHPLoginVerifyCallBackState.VERIFY_UID_SUC)
        {
            WCGSDKLocalSave.instance.saveLoginType(_loginData.loginType);
            WCGSDKLocalAllLoginData.instance.saveEverLoginType(_loginData.loginType);
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.SDKLOGIN_SUC, _loginData.loginType.ToString(), true, false);
            _LoginGameServer(_loginData);
            if (_loginData.loginType == EWCGAppLoginPlatformType.GUEST)
            {
                reqGuestBindState();
            }
        }
        else
        {
            // Because a GUEST failure is excluded here, a guest login started from the retry
            // prompt that fails again goes straight to the SDK login view instead of asking again.
            if (_loginData != null &&
                _loginData.loginType != EWCGAppLoginPlatformType.GUEST &&
                WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.loginPlatTypeList.Contains(EWCGAppLoginPlatformType.GUEST))
            {
                WCGSDKLoginPlatformInfo mSDKLoginPlatformInfo = WCGSingleton<WCGSDKDataMgr>.instance.getSDKLoginPlatformInfo(_loginData.loginType);
                if (mSDKLoginPlatformInfo == null)
                {
                    _enterSDKLoginForSDKLoginFailCallBack(_loginData);
                    return;
                }

                WCGPMesMgr.instance.showTwoBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*sdkplatloginfailpleaseuseguestlogin", mSDKLoginPlatformInfo.loginName),
                                                  WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*reloginforguest"),
                                                  () =>
                                                  {
                                                      reqLogin(EWCGAppLoginPlatformType.GUEST);
                                                  },
                                                  WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*reloginforplatlogin"),
                                                  () =>
                                                  {
                                                      _enterSDKLoginForSDKLoginFailCallBack(_loginData);
                                                  });
            }
            else
            {
                _enterSDKLoginForSDKLoginFailCallBack(_loginData);
            }
        }
    }

    /// <summary>
    /// Every failure path ends here. It always switches to SDK_LOGIN. Only a GAMECENTER failure
    /// also shows a one-button message, and that message has no callback. Null data is accepted.
    /// </summary>
    private void _enterSDKLoginForSDKLoginFailCallBack(PHPLoginCallBackData _loginData)
    {
        WCGPUISceneLogin.instance.enterView(UEWCGUISceneLoginViewEnum.SDK_LOGIN);
        if (_loginData != null && _loginData.loginType == EWCGAppLoginPlatformType.GAMECENTER)
        {
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*gamecenterloginfail"),
                                                      WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*comfirm"),
                                                      null);
        }
    }


    /// <summary>
    /// 请求游客绑定状态
    /// </summary>
    public void reqGuestBindState()
    {
        // Without GUEST platform info nothing is sent. This request always goes through
        // connectUnityToSDK, even when WCGPCSDKAccessMgr is enabled.
        WCGSDKLoginPlatformInfo mSDKLoginPlatformInfo = WCGSingleton<WCGSDKDataMgr>.instance.getSDKLoginPlatformInfo(EWCGAppLoginPlatformType.GUEST);
        if (mSDKLoginPlatformInfo == null)
        { return; }

        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK((byte)EWCGSdk2GcMainType.AppSystemSDK, (byte)EWCGSdk2GcMsgId002.ReqIsGuestBind,
                                                      new WCGSDK2GC_002_010_RetIsGuestBind(),
                                                      WCGGC2SDK_002_010_ReqIsGuestBind.makeData(mSDKLoginPlatformInfo));
    }
    /// <summary>
    /// 回游客绑定状态
    /// </summary>
    public void retGuestBindState(bool _isSuc, bool _isBind)
    {
        // A failed query leaves the stored guest bind state unchanged.
        if (_isSuc)
        {
            WCGSingleton<WCGSDKDataMgr>.instance.setGuestIsBind(_isBind);
        }
    }
    /// <summary>
    /// 请求 绑定游客
    /// </summary>
    public void reqBindGuest(EWCGAppLoginPlatformType _loginType)
    {
        // The guest bind window is closed before the platform check, so it stays closed even when
        // the bind is rejected below.
        WCGSingleton<WCGSDKBindMgr>.instance.closeGuestBindWnd();

        WCGSDKLoginPlatformInfo mSDKLoginPlatformInfo = WCGSingleton<WCGSDKDataMgr>.instance.getSDKLoginPlatformInfo(_loginType);
        // An unknown platform is reported at once as a center tip, while replies from the SDK are
        // queued through WCGGUIQueueMgr instead.
        if (mSDKLoginPlatformInfo == null)
        {
            //绑定失败
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*bindfail"));
            return;
        }

        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK((byte)EWCGSdk2GcMainType.AppSystemSDK, (byte)EWCGSdk2GcMsgId002.BindGuest,
                                                      new WCGSDK2GC_002_011_RetBindGuest(),
                                                      WCGGC2SDK_002_011_ReqBindGuest.makeData(mSDKLoginPlatformInfo));
    }
    /// <summary>
    /// 回绑定游客
    /// </summary>
    public void retBindGuest(bool _isSuc, int _bindState, EWCGAppLoginPlatformType _loginType)
    {
        if (_isSuc)
        {
            // A bind state of 1 means the bind succeeded. Any other value on a successful reply
            // opens the forced-bind window for the same platform type instead of reporting
            // failure.
            if (_bindState == 1)
            {
                WCGSingleton<WCGSDKDataMgr>.instance.setGuestIsBind(true);
                // After binding, the bound platform becomes the saved login type, replacing GUEST.
                WCGSDKLocalSave.instance.saveLoginType(_loginType);
                WCGSDKLocalAllLoginData.instance.saveEverLoginType(_loginType);
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueWndMes_OneBtnNode(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*bindsuc"),
                                                                                                  WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"),
                                                                                                  null));
            }
            else
            {
                WCGSingleton<WCGSDKBindMgr>.instance.showGuestForcedBindWnd(_loginType);
            }
        }
        else
        {
            //绑定失败
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueWndMes_OneBtnNode(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*bindfail"),
                                                                                              WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"),
                                                                                              null));
        }
    }
    /// <summary>
    /// 请求 强制绑定游客
    /// </summary>
    public void reqForcedBindGuest(EWCGAppLoginPlatformType _loginType)
    {
        // This mirrors reqBindGuest but sends ForcedBindGuest, and it does not close the guest
        // bind window first.
        WCGSDKLoginPlatformInfo mSDKLoginPlatformInfo = WCGSingleton<WCGSDKDataMgr>.instance.getSDKLoginPlatformInfo(_loginType);
        if (mSDKLoginPlatformInfo == null)
        {
            //绑定失败
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*bindfail"));
            return;
        }

        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK((byte)EWCGSdk2GcMainType.AppSystemSDK, (byte)EWCGSdk2GcMsgId002.ForcedBindGuest,
                                                      new WCGSDK2GC_002_012_RetForcedBindGuest(),
                                                      WCGGC2SDK_002_012_ReqForcedBindGuest.makeData(mSDKLoginPlatformInfo));
    }
    /// <summary>
    /// 回强制绑定游客
    /// </summary>
    public void retForcedBindGuest(bool _isSuc, int _bindState, EWCGAppLoginPlatformType _loginType)
    {
        if (_isSuc)
        {
            // Unlike retBindGuest, any bind state other than 1 here is final: it queues the
            // forced-bind failure message and opens no further window.
            if (_bindState == 1)
            {
                WCGSingleton<WCGSDKDataMgr>.instance.setGuestIsBind(true);
                WCGSDKLocalSave.instance.saveLoginType(_loginType);
                WCGSDKLocalAllLoginData.instance.saveEverLoginType(_loginType);
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueWndMes_OneBtnNode(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*forcebindsuc"),
                                                                                                  WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"),
                                                                                                  null));
            }
            else
            {
                //强制绑定失败
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueWndMes_OneBtnNode(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*forcebindfail"),
                                                                                                  WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"),
                                                                                                  null));
            }
        }
        else
        {
            //强制绑定失败
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueWndMes_OneBtnNode(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*forcebindfail"),
                                                                                              WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"),
                                                                                              null));
        }
    }


    /// <summary>
    /// 请求获得需要客服中心的数量
    /// </summary>
    public void reqUserCenterAmount()
    {
        // On the PC path the message list is copied straight from pcSDKConfig, and no
        // index-by-index fetch happens. A null config leaves sdkUserCenterMsgList unchanged.
        if (WCGSingleton<WCGPCSDKAccessMgr>.instance.IsEnble)
        {
            if (WCGSingleton<WCGPCSDKAccessMgr>.instance.pcSDKConfig != null)
            {
                WCGSingleton<WCGSDKDataMgr>.instance.sdkUserCenterMsgList = WCGSingleton<WCGPCSDKAccessMgr>.instance.pcSDKConfig.sdkUserCenterMsgList;
            }
        }
        else
        {
            WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK((byte)EWCGSdk2GcMainType.AppSystemSDK, (byte)EWCGSdk2GcMsgId002.ReqUserCenterAmount,
                                                          new WCGSDK2GC_002_006_RetUserCenterAmount(),
                                                          WCGGC2SDK_002_006_ReqUserCenterAmount.makeData());
        }
    }
    /// <summary>
    /// 回是否需要客服中心
    /// </summary>
    public void retUserCenterAmount(bool _isSuc, int _amount)
    {
        // The amount only gates the fetch. The fetch always starts at index 0 and keeps going
        // until a reply fails or comes back empty, whatever the amount says.
        if (_isSuc && _amount > 0)
        {
            reqUserCenterMsgByIndex(0);
        }
    }
    /// <summary>
    /// 请求获得需要客服中心的消息
    /// </summary>
    public void reqUserCenterMsgByIndex(int _index)
    {
        // Each call asks for one message by index. The replies drive the loop through
        // retUserCenterMsgByIndex.
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK((byte)EWCGSdk2GcMainType.AppSystemSDK, (byte)EWCGSdk2GcMsgId002.ReqUserCenterMsgByIndex,
                                                      new WCGSDK2GC_002_007_RetUserCenterMsgByIndex(),
                                                      WCGGC2SDK_002_007_ReqUserCenterMsgByIndex.makeData(_index));
    }
    /// <summary>
    /// 回获得需要客服中心的消息
    /// </summary>
    public void retUserCenterMsgByIndex(bool _isSuc, int _index, string _msg)
    {
        // Each non-empty message is stored at its index and the next index is requested. For
        // example, messages at 0 and 1 followed by an empty reply at 2 store two entries after
        // three requests. A failed or empty reply ends the chain without storing anything.
        if (_isSuc && !string.IsNullOrEmpty(_msg))
        {
            WCGSingleton<WCGSDKDataMgr>.instance.setSDKUserCenterList(_index, _msg);

            // The pre-increment passes index + 1 to the next request.
            reqUserCenterMsgByIndex(++_index);
        }
    }


    /// <summary>
    /// 请求处理需要客服中心的消息
    /// </summary>
    public void reqProcessUserCenterByIndex(int _index)
    {
        if (WCGSingleton<WCGPCSDKAccessMgr>.instance.IsEnble)
        {
            // The callback discards the returned string and passes only whether the result is SUC.
            WCGSingleton<WCGPCSDKAccessMgr>.instance.clickUserCenterBtn(_index, (_sdkCallBackType, _retStr) =>
            {
                retProcessUserCenterByIndex(_sdkCallBackType == EWCGPCSDKCallBackType.SUC);
            });
        }
        else
        {
            WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK((byte)EWCGSdk2GcMainType.AppSystemSDK, (byte)EWCGSdk2GcMsgId002.ReqProcessUserCenterByIndex,
                                                          new WCGSDK2GC_002_008_RetProcessUserCenterByIndex(),
                                                          WCGGC2SDK_002_008_ReqProcessUserCenterByIndex.makeData(_index));
        }
    }
    /// <summary>
    /// 回处理需要客服中心的消息
    /// </summary>
    public void retProcessUserCenterByIndex(bool _isSuc)
    {
        if (_isSuc)
        {
        }
    }


    /// <summary>
    /// 登录游戏服务器
    /// </summary>
    private void _LoginGameServer(PHPLoginCallBackData _loginData)
    {
        // The same verified state is required as in the ret methods, so this returns quietly for
        // null or unverified data.
        if (_loginData == null || _loginData.state != (int)EWCGPHPLoginVerifyCallBackState.VERIFY_UID_SUC)
        { return; }

        WCGPUISceneLogin.instance.enterView(UEWCGUISceneLoginViewEnum.LOGINSUC);

        // The account is built from the numeric id converted to a string, together with the token
        // and player_info from the login result.
        WCGAccountInfo mLANRARIAAccountInfo = new WCGAccountInfo(_loginData.id.ToString(), _loginData.token, _loginData.player_info);

        WCGPStageLogin.instance.loginLS(mLANRARIAAccountInfo);

        // The user-center fetch starts only after the game-server login call has been made.
        reqUserCenterAmount();
    }
}
