/*
 * Login UI scene that decides which login window is visible and, when the SDK is used, sends the
 * login requests. One view-state field is set by the constructor, enterScene or enterView, and
 * _refreshView turns it into show and hide calls on the window singletons. With the SDK, every
 * requested view except LOGINING and LOGINSUC is swapped for SDK_LOGIN or SDK_INIT, depending on
 * whether platform init succeeded. On entry the scene first loads all login windows and draws its
 * view only after that load completes.
 */
using GarvaFen;
using Common;

public class WCGPUISceneLogin : _ATWCGBasicUIScene<WCGPUISceneLogin>
{
    /// <summary>
    /// Current login view; enterView compares against it to skip redundant refreshes, and
    /// _refreshView reads it to decide which window shows.
    /// </summary>
    private UEWCGUISceneLoginViewEnum _m_eViewType;

    public WCGPUISceneLogin()
    {
        // Initial view before any entry call: SDK builds start on the SDK init window, others on
        // the login-way window that DEFAULT shows.
        if (WCGSingleton<WCGSDKDataMgr>.instance.isUseSDK())
        {
            _m_eViewType = UEWCGUISceneLoginViewEnum.SDK_INIT;
        }
        else
        {
            _m_eViewType = UEWCGUISceneLoginViewEnum.DEFAULT;
        }
    }

    //override properties - as _ALBasicScene
    //------------------------------------------------------------------------------------------------------------------------------
    //override methods - as _ALBasicScene
    //------------------------------------------------------------------------------------------------------------------------------
    protected override void _onEnterScene()
    {
        // One step is counted: when the window manager finishes loading, addDoneStepCount
        // completes it and the counter calls setSceneInited, marking the scene inited.
        ALStepCounter _counter = new ALStepCounter();
        _counter.resetStepInfo();
        _counter.chgTotalStepCount(1);
        _counter.regAllDoneDelegate(setSceneInited);

        WCGPGUILoginWndMgr.instance.loadAllObj(_counter.addDoneStepCount);

    }
    protected override void _onQuitScene()
    {

    }
    protected override void _onSceneInited()
    {
        // Draws whatever view was stored before or during the window load, so an enterScene
        // request made before loading finished still takes effect.
        _refreshView();
    }

    //public methods - 
    //------------------------------------------------------------------------------------------------------------------------------
    public void enterScene(UEWCGUISceneLoginViewEnum _viewEnum)
    {
        // With the SDK, any view other than LOGINING or LOGINSUC is overridden. For example, a
        // DEFAULT request becomes SDK_LOGIN if platform init succeeded, otherwise SDK_INIT, so the
        // plain account windows are not reached through this method in SDK builds.
        if (WCGSingleton<WCGSDKDataMgr>.instance.isUseSDK())
        {
            if (_viewEnum != UEWCGUISceneLoginViewEnum.LOGINING && _viewEnum != UEWCGUISceneLoginViewEnum.LOGINSUC)
            {
                bool isPlatformInitSuc = WCGSingleton<WCGSDKDataMgr>.instance.getIsPlatformInitSuc();
                if (isPlatformInitSuc)
                {
                    _viewEnum = UEWCGUISceneLoginViewEnum.SDK_LOGIN;
                }
                else
                {
                    _viewEnum = UEWCGUISceneLoginViewEnum.SDK_INIT;
                }
            }
        }

        // Stored without the equality check enterView uses; _refreshView is not called here, and
        // the view is drawn from _onSceneInited.
        _m_eViewType = _viewEnum;
        enterScene();
    }
    public void enterView(UEWCGUISceneLoginViewEnum _viewEnum)
    {
        // Same SDK remapping as enterScene, applied before the comparison, so a request that
        // remaps to the current view does nothing.
        if (WCGSingleton<WCGSDKDataMgr>.instance.isUseSDK())
        {
            if (_viewEnum != UEWCGUISceneLoginViewEnum.LOGINING && _viewEnum != UEWCGUISceneLoginViewEnum.LOGINSUC)
            {
                bool isPlatformInitSuc = WCGSingleton<WCGSDKDataMgr>.instance.getIsPlatformInitSuc();
                if (isPlatformInitSuc)
                {
                    _viewEnum = UEWCGUISceneLoginViewEnum.SDK_LOGIN;
                }
                else
                {
                    _viewEnum = UEWCGUISceneLoginViewEnum.SDK_INIT;
                }
            }
        }

        // Asking for the view already stored does nothing; repeating SDK_LOGIN therefore sends no
        // second login request.
        if (_viewEnum == _m_eViewType)
        {
            return;
        }
        _m_eViewType = _viewEnum;

        _refreshView();
    }
    //------------------------------------------------------------------------------------------------------------------------------
    protected void _refreshView()
    {
        // Each branch sets the visibility of six login windows; the notice entrance bar window is
        // loaded with the others but never shown or hidden here.
        if (_m_eViewType == UEWCGUISceneLoginViewEnum.DEFAULT)
        {
            WCGPGUIWndLogin.instance.hideWnd();
            WCGPGUIWndLoginedSelect.instance.hideWnd();
            WCGPGUIWndLoginWay.instance.showWnd();
            WCGPGUIWndSDKLogin.instance.hideWnd();
            WCGPGUIWndSDKInit.instance.hideWnd();
            WCGPGUIWndSDKLogining.instance.hideWnd();
        }
        else if (_m_eViewType == UEWCGUISceneLoginViewEnum.INPUT_ACCOUNT)
        {
            WCGPGUIWndLogin.instance.showWnd();
            WCGPGUIWndLoginedSelect.instance.hideWnd();
            WCGPGUIWndLoginWay.instance.hideWnd();
            WCGPGUIWndSDKLogin.instance.hideWnd();
            WCGPGUIWndSDKInit.instance.hideWnd();
            WCGPGUIWndSDKLogining.instance.hideWnd();
        }
        else if (_m_eViewType == UEWCGUISceneLoginViewEnum.ACCOUNT_SELECT)
        {
            WCGPGUIWndLogin.instance.hideWnd();
            WCGPGUIWndLoginedSelect.instance.showWnd();
            WCGPGUIWndLoginWay.instance.hideWnd();
            WCGPGUIWndSDKLogin.instance.hideWnd();
            WCGPGUIWndSDKInit.instance.hideWnd();
            WCGPGUIWndSDKLogining.instance.hideWnd();
        }
        else if (_m_eViewType == UEWCGUISceneLoginViewEnum.LOGINING)
        {
            WCGPGUIWndLogin.instance.hideWnd();
            WCGPGUIWndLoginedSelect.instance.hideWnd();
            WCGPGUIWndLoginWay.instance.hideWnd();
            WCGPGUIWndSDKInit.instance.hideWnd();
            // When the SDK config shows a login button, the SDK login window stays visible during
            // login instead of the progress window.
            if (WCGSingleton<WCGSDKDataMgr>.instance.sdkconfig.isShowLoginBtn)
            {
                WCGPGUIWndSDKLogin.instance.showWnd();
                WCGPGUIWndSDKLogining.instance.hideWnd();
            }
            else
            {
                WCGPGUIWndSDKLogin.instance.hideWnd();
                WCGPGUIWndSDKLogining.instance.showWnd();
            }
        }
        else if (_m_eViewType == UEWCGUISceneLoginViewEnum.LOGINSUC)
        {
            WCGPGUIWndLogin.instance.hideWnd();
            WCGPGUIWndLoginedSelect.instance.hideWnd();
            WCGPGUIWndLoginWay.instance.hideWnd();
            WCGPGUIWndSDKLogin.instance.hideWnd();
            WCGPGUIWndSDKInit.instance.hideWnd();
            WCGPGUIWndSDKLogining.instance.showWnd();
        }
        else if (_m_eViewType == UEWCGUISceneLoginViewEnum.SDK_INIT)
        {
            WCGPGUIWndLogin.instance.hideWnd();
            WCGPGUIWndLoginedSelect.instance.hideWnd();
            WCGPGUIWndLoginWay.instance.hideWnd();
            WCGPGUIWndSDKLogin.instance.hideWnd();
            WCGPGUIWndSDKInit.instance.showWnd();
            WCGPGUIWndSDKLogining.instance.hideWnd();
        }
        else if (_m_eViewType == UEWCGUISceneLoginViewEnum.SDK_LOGIN)
        {
            // Auto-login is tried only on the first login, or on a repeated auto-login whose type
            // is not GUEST; a guest re-login goes straight to the platform choice below.
            if(WCGSingleton<WCGSDKDataMgr>.instance.isFristLogin || (WCGSingleton<WCGSDKDataMgr>.instance.isReAutoLogin && WCGSingleton<WCGSDKDataMgr>.instance.reAutoLoginType!= EWCGAppLoginPlatformType.GUEST))
            { 
                WCGPGUIWndLogin.instance.hideWnd();
                WCGPGUIWndLoginedSelect.instance.hideWnd();
                WCGPGUIWndLoginWay.instance.hideWnd();
                WCGPGUIWndSDKInit.instance.hideWnd();
                // A non-null result is the platform to auto-login with; null falls through to the
                // choice based on the platform list.
                WCGSDKLoginPlatformInfo _autoLoginPlatformInfo = WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.getIsEnableAutoLogin();
                if (_autoLoginPlatformInfo != null)
                {
                    WCGPGUIWndSDKLogin.instance.hideWnd();
                    WCGPGUIWndSDKLogining.instance.showWnd();
                    // The request is posted to the next frame, after the progress window has been
                    // shown, and the method returns so the branches below do not also send a
                    // login.
                    ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(() => {
                        WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.reqAutoLogin(_autoLoginPlatformInfo);
                    }));
                    return;
                }
            }

            // The choice depends on the platform count. More than one platform, or a forced login
            // button, shows the picker; exactly one logs in with it immediately; zero logs in as
            // GUEST. For example, a one-entry list with isShowLoginBtn false sends reqLogin with
            // that entry's loginType.
            if (WCGSingleton<WCGSDKDataMgr>.instance.sdkLoginPlatformList.Count > 1 || WCGSingleton<WCGSDKDataMgr>.instance.sdkconfig.isShowLoginBtn)
            {
                WCGPGUIWndLogin.instance.hideWnd();
                WCGPGUIWndLoginedSelect.instance.hideWnd();
                WCGPGUIWndLoginWay.instance.hideWnd();
                WCGPGUIWndSDKLogin.instance.showWnd();
                WCGPGUIWndSDKInit.instance.hideWnd();
                WCGPGUIWndSDKLogining.instance.hideWnd();
            }
            else if (WCGSingleton<WCGSDKDataMgr>.instance.sdkLoginPlatformList.Count == 1)
            {
                WCGPGUIWndLogin.instance.hideWnd();
                WCGPGUIWndLoginedSelect.instance.hideWnd();
                WCGPGUIWndLoginWay.instance.hideWnd();
                WCGPGUIWndSDKLogin.instance.hideWnd();
                WCGPGUIWndSDKInit.instance.hideWnd();
                WCGPGUIWndSDKLogining.instance.showWnd();
                WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.reqLogin(WCGSingleton<WCGSDKDataMgr>.instance.sdkLoginPlatformList[0].loginType);
            }
            else
            {
                WCGPGUIWndLogin.instance.hideWnd();
                WCGPGUIWndLoginedSelect.instance.hideWnd();
                WCGPGUIWndLoginWay.instance.hideWnd();
                WCGPGUIWndSDKLogin.instance.hideWnd();
                WCGPGUIWndSDKInit.instance.hideWnd();
                WCGPGUIWndSDKLogining.instance.showWnd();
                WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.reqLogin(EWCGAppLoginPlatformType.GUEST);
            }
        }
    }
    //------------------------------------------------------------------------------------------------------------------------------
    //override UI properties - as _AWCGBasicUIScene
    //------------------------------------------------------------------------------------------------------------------------------
    public override EWCGUISceneType sceneType { get { return EWCGUISceneType.LOGIN; } }
    /// <summary>
    /// With false, _onNoticeCheckDone queues the new-task notice dealer instead of sending the
    /// tutorial trigger.
    /// </summary>
    public override bool needCheckTutorial { get { return false; } }

    /// <summary>
    /// False makes the notice manager's gates refuse to pop notices here and makes the base class
    /// go straight to _onNoticeCheckDone.
    /// </summary>
    public override bool canShowGetItemNotice { get { return false; } }

    /// <summary>
    /// LOGIN rather than DEFAULT, so WCGNoticeDealer_StartUp cannot show while this scene is
    /// current.
    /// </summary>
    public override EWCGUIViewType viewType { get { return EWCGUIViewType.LOGIN; } }
    //override UI methods - as _AWCGBasicUIScene
    //------------------------------------------------------------------------------------------------------------------------------
    protected override void _onSceneCheckDone() { }

    //------------------------------------------------------------------------------
    private void _autoLoginCallBack(bool _isSuc)
    {
        // Only a failed auto-login falls back to the SDK login view; on success nothing changes
        // here.
        if (!_isSuc)
        {
            enterView(UEWCGUISceneLoginViewEnum.SDK_LOGIN);
        }
    }

    protected override void _onEnterView(EWCGUIViewType _viewType)
    {

    }
}
