/*
 * Runs the login stage from scene load to the login request. Entering loads the login TD scene and
 * then opens the version, logo and loading overlays; a three-step counter marks the stage inited
 * once all three report init. The launch flow moves the loading bar, fetches the pre-game notice
 * and shows it if there is one. After the notice it tries token auto-login, falling back to the
 * account-select or default login view. Manual login goes through loginLS, and both paths pick a
 * login mode number from the server's maintenance state.
 */
using UnityEngine;
using GarvaFen;

public class WCGPStageLogin : GarvaFen._AALBasicGameStage
{
    protected WCGPStageLogin() { }
    private static WCGPStageLogin _g_instance = new WCGPStageLogin();
    public static WCGPStageLogin instance { get { if (_g_instance == null) { _g_instance = new WCGPStageLogin(); } return _g_instance; } }

    /// <summary>
    /// Counts overlay init callbacks; it is reset and sized to 3 on each loading-scene entry.
    /// </summary>
    private ALStepCounter _m_scEnterCounter = new ALStepCounter();
    protected override void _onEnterStage()
    {
        WCGSingleton<WCGGame>.instance.mainCamera.closeFog();

        _ATWCGBasicTDScene<WCGPTDSceneNormal>.instance.enterScene(WCGPLoginCommonInfo.instance.obj.loginSceneIndex, _onEnterLoadingScene);
    }
    public void setLaunchGameProcess(float _process, string _processStr, string _processTipKey, bool _isDone = false)
    {
        // Progress updates are ignored while the loading overlay is not entered.
        if (!_ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>.instance.isEntered) return;

        // With _isDone the overlay quits first, yet still receives the final progress and text
        // below.
        if (_isDone) _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>.instance.quitScene();

        _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>.instance.setProcess(_process, _processStr);
        // A null key leaves the tip text unchanged; for example, _judgeAndShowNotice passes 1.0,
        // "100%", null, true.
        if (null != _processTipKey) _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>.instance.setLoadingTxt(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_processTipKey));
    }
    protected void _onEnterLoadingScene()
    {
        // Reset before resizing so a repeated entry carries no old done counts; each of the three
        // regInitDelegate calls below adds one step, and the third fires _onStageInitStepDone.
        _m_scEnterCounter.resetStepInfo();
        _m_scEnterCounter.chgTotalStepCount(3);
        _m_scEnterCounter.regAllDoneDelegate(_onStageInitStepDone);

        _ATWCGBasicAdditionUIScene<WCGPUIAddSceneVersion>.instance.enterScene();
        _ATWCGBasicAdditionUIScene<WCGPUIAddSceneVersion>.instance.regInitDelegate(_m_scEnterCounter.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLogo>.instance.enterScene();
        _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLogo>.instance.regInitDelegate(_m_scEnterCounter.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>.instance.enterScene();
        _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>.instance.regInitDelegate(_m_scEnterCounter.addDoneStepCount);
    }

    public void onReqGameBeforeNoticeData()
    {
        // The bar sits at 95% while the notice downloads; the callback then moves it to 100% in
        // _judgeAndShowNotice.
        setLaunchGameProcess(0.95f, "95%", "#*downloadgamebeforenotice");

        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.GETDATA_START_GAME_BEFORE_NOTICE, string.Empty, true);
        WCGSingleton<LANRARIAGameBeforeNoticeMgr>.instance.reqGameBeforeNotice(() =>
        {
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.GETDATA_END_GAME_BEFORE_NOTICE, string.Empty, true);
            _judgeAndShowNotice();
        });
    }

    protected void _judgeAndShowNotice()
    {
        setLaunchGameProcess(1.0f, "100%", null, true);
        if (WCGSingleton<NoticeMgr>.instance.hasBeforeNotice)
        {
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.ENTERSCENE_GAME_BEFORE_NOTICE, string.Empty, true);
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBefroeNotice>.instance.EnterScene(WCGSingleton<NoticeMgr>.instance.beforeNotice);
            // When the notice overlay quits, auto-login is judged from a mono task delayed by 0.2
            // seconds.
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBefroeNotice>.instance.regQuitDelegate(delegate {
                GarvaFen.ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(delegate
                { 
                    WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.QUITSCENE_GAME_BEFORE_NOTICE, string.Empty, true);
                    _judgeAutoLogin();
                }), 0.2f);
           });
        }
        else
        {
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.NO_GAME_BEFORE_NOTICE_STARTLOGIN, string.Empty, true);
            _judgeAutoLogin();
        }
    }
    protected void _judgeAutoLogin()
    {
        WCGLoginTokenSetting.instance.init();

        // Auto-login needs all four conditions: SDK in use, game-token login enabled, and a
        // non-empty stored UID and token; if any one fails, the manual login views are shown.
        if (WCGSingleton<WCGSDKDataMgr>.instance.isUseSDK() && WCGSingleton<WCGSDKDataMgr>.instance.isUseGameTokenLogin() && !string.IsNullOrEmpty(WCGLoginTokenSetting.instance.GetLoginUID()) && !string.IsNullOrEmpty(WCGLoginTokenSetting.instance.GetLoginToken()))
        {
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.GAME_AUTO_LOGIN, string.Empty, true);
            _ATWCGBasicUIScene<WCGPUISceneLogin>.instance.enterScene(UEWCGUISceneLoginViewEnum.LOGINING);
            // Mode 6 is sent while the login server config reports MAINTAIN, otherwise mode 2; all
            // other arguments are the same.
            if (WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverState == EWCGServerState.MAINTAIN)
                WCGLSClientListener.login(WCGSingleton<WCGPHPConfigMgr>.instance.getConnectServerIp(), WCGSingleton<WCGPHPConfigMgr>.instance.getConnectServerPort(),6, WCGLoginTokenSetting.instance.GetLoginUID(),WCGLoginTokenSetting.instance.GetLoginToken(), string.Empty);
            else
                WCGLSClientListener.login(WCGSingleton<WCGPHPConfigMgr>.instance.getConnectServerIp(), WCGSingleton<WCGPHPConfigMgr>.instance.getConnectServerPort(),2,WCGLoginTokenSetting.instance.GetLoginUID(),WCGLoginTokenSetting.instance.GetLoginToken(), string.Empty);
        }
        else
        {
            _showLoginSceneInitState();
        }
    }
    protected void _showLoginSceneInitState()
    {
        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.GAME_LOGIN, string.Empty, true);
        //通知可以进入登录界面
        WCGSingleton<LANRARIAAccountMgr>.instance.LoadUsers();
        // An account counts as remembered only when User is non-empty and its info lookup returns
        // non-null.
        bool _isHasLastAccount = !string.IsNullOrEmpty(WCGSingleton<LANRARIAAccountMgr>.instance.User);
        WCGAccountInfo _lastAccountInfo = null;
        if (_isHasLastAccount) _lastAccountInfo = WCGSingleton<LANRARIAAccountMgr>.instance.getAccountInfo(WCGSingleton<LANRARIAAccountMgr>.instance.User);

        if (_isHasLastAccount && null != _lastAccountInfo)
        {//账户界面的类型
            UnityEngine.Debug.Log("有登录信息缓存..user:  " + _lastAccountInfo.userName);
            _ATWCGBasicUIScene<WCGPUISceneLogin>.instance.enterScene(UEWCGUISceneLoginViewEnum.ACCOUNT_SELECT);
        }
        else
        {//首次进入游戏登陆界面
            UnityEngine.Debug.Log("首次登陆...显示 登陆方式选择界面....");
            _ATWCGBasicUIScene<WCGPUISceneLogin>.instance.enterScene(UEWCGUISceneLoginViewEnum.DEFAULT);
        }
    }

    protected override void _onQuitStage()
    {//退出时应该把认知升级和启动界面的场景清除掉
        // Only the version and logo overlays are quit here; the loading overlay closes itself
        // through setLaunchGameProcess with _isDone.
        _ATWCGBasicAdditionUIScene<WCGPUIAddSceneVersion>.instance.quitScene();
        _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLogo>.instance.quitScene();
    }

    protected void _onStageInitStepDone()
    {
        setStageInited();           
    }


    #region login_gl
    public void loginLS(WCGAccountInfo _accountInfo)
    {
        // A null account is ignored without any message.
        if (_accountInfo == null)
            return;

        loginLS(_accountInfo.userName, _accountInfo.password, _accountInfo.customMsg);
    }
    public void loginLS(string _account, string _password, string _customMsg)
    {
        LANRARIAPlatLoginInfo _platInfo = WCGSingleton<WCGGame>.instance.mainCamera.platInfo;
        // Without platform data on the main camera, login stops with a one-button message before
        // any view changes.
        if (null == _platInfo)
        {
            WCGPMesMgr.instance.showOneBtnMes("Invalid Platform Data", "Confirm");
            return;
        }

        //登录、进入游戏一条龙
        _ATWCGBasicUIScene<WCGPUISceneLogin>.instance.enterView(UEWCGUISceneLoginViewEnum.LOGINSUC);

        WCGLSClientListener.startLoginWait();
        WCGLSClientListener.setLoginWaitText(0.5f, "Signing in...");
        // Same mode choice as auto-login, but with 5 under MAINTAIN and 1 otherwise, after the
        // wait indicator is set to 0.5 with its text.
        if (WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverState == EWCGServerState.MAINTAIN)
            WCGLSClientListener.login(WCGSingleton<WCGPHPConfigMgr>.instance.getConnectServerIp(), 
                WCGSingleton<WCGPHPConfigMgr>.instance.getConnectServerPort(), 
                5, _account, _password, _customMsg);
        else
            WCGLSClientListener.login(WCGSingleton<WCGPHPConfigMgr>.instance.getConnectServerIp(), 
                WCGSingleton<WCGPHPConfigMgr>.instance.getConnectServerPort(), 
                1, _account, _password, _customMsg);
    }
    #endregion

}
