/*
 * Coordinates the game client's lifetime as a single shared instance: startup settings,
 * per-platform quality presets, the resource-update chain, entering the game by server state, and
 * relogin. After both resource cores initialise, onAllResCoreInited checks both for updates,
 * _retStorageSize asks before downloading, and _onGameResInited exports bundled text data when
 * needed. It then continues through _onExportDone and _onCommonInfoInit to load the shader, the
 * common bundles, the ref data and the language database. relogin runs the other way: it reports
 * logout, wipes per-account managers through _reloginClear, disconnects, and chains loading
 * screens back to the login stage. The instance flags isInited and isInTutorial are shared with
 * the rest of the game.
 */
using System;
using System.Text;
using System.IO;

using GarvaFen;

using UnityEngine;

using LitJson;

/// <summary>
/// Reached through WCGSingleton&lt;WCGGame&gt;.instance, which this file also uses when it refers
/// to itself inside callbacks.
/// </summary>
public class WCGGame : WCGSingleton<WCGGame>
{

    /// <summary>
    /// Set in Init from the main mono instance; initJsonData reads the client version from it, so
    /// Init must run before that call.
    /// </summary>
    public WCGMainCameraMono mainCamera = null;
    /// <summary>
    /// Only stored and returned through ServerTimeZone; nothing in this class reads it.
    /// </summary>
    private int _m_iServerTimeZone = 0;

    /// <summary>
    /// Becomes true in loginGameInitUINode and false again in _reloginClear, so it marks the span
    /// between a finished login and the next account wipe.
    /// </summary>
    private bool _m_bIsInited = false;

	    // 是否是新手引导阶段
    private bool _m_bIsInTutorial = false;

    /// <summary>
    /// Created in onAllResCoreInited and read by _retStorageSize; while it is null, _retStorageSize
    /// returns without doing anything.
    /// </summary>
    private WCGResUpdateMonitor _m_RUmonitor = null;
    /// <summary>
    /// Holds the actions run when every resource download has been dealt with; it starts with
    /// _onGameResInited, and confirming a download adds the loading-scene quit to it.
    /// </summary>
    private WCGActionContainer _m_ACActionContainer = null;

    /// <summary>
    /// Stays null until the common font bundle loads in _onCommonInfoInit, so callers must allow
    /// for null before then.
    /// </summary>
    private Font _m_fCommonFont = null;

    /// <summary>
    /// Cached design resolution from setDesignContentScale; both zero means it is not yet computed,
    /// or the screen did not need scaling.
    /// </summary>
    private int _m_iScaleWidth = 0;
    private int _m_iScaleHeight = 0;
    /// <summary>
    /// Set when the player confirms a resource download; it makes _onGameResInited re-export the
    /// text data even if the version numbers match.
    /// </summary>
    private bool _m_bIsUpdatedRes = false;

    public bool isInited
    {
        get
        {
            return _m_bIsInited;
        }
    }

    public int ServerTimeZone
    {
        get
        {
            return _m_iServerTimeZone;
        }
        set
        {
            _m_iServerTimeZone = value;
        }
    }

    public bool isInTutorial
    {
        get
        {
            return _m_bIsInTutorial;
        }
    }

    public Font commonFont
    {
        get { return _m_fCommonFont; }
    }


    public void Init()
    {

        // Starts at 30 fps; setTargetFrameRate can raise it to 60 later.
        Application.targetFrameRate = 30;
        // The Android preset is applied on every platform here; setIosQuality and setEditorQuality
        // only take effect if called afterwards.
        setAndroidQuality();
        Application.runInBackground = true;

        // The "as" cast leaves mainCamera null if the main instance is not a WCGMainCameraMono.
        mainCamera = GarvaFen._AALMonoMain.instance as WCGMainCameraMono;
        // 同步下设置. 如果没有, 需要添加默认的
        WCGGameSetting.instance.init();
        // Loads each local settings store so that later reads find values in place, using defaults
        // where the comment above says none exist.
        WCGGuildMemChatSetting.instance.init();
        WCGFriendChatSetting.instance.init();
        WCGSDKLocalAllLoginData.instance.init();
        WCGAIExportSetting.instance.init();
        // Registers the effect-info reader before any effect data is read through _AWCGEffectInfo.
        _AWCGEffectInfo.regReadFunc(new G_WCGEffectMgr().readEffectInfo);
    }

    public void setTargetFrameRate( bool _highFrame )
    {
        // Only two rates are offered: 60 when true, 30 otherwise.
        Application.targetFrameRate = _highFrame ? 60 : 30;
    }

    public void setEditorQuality()
    {
        // The editor and iOS presets set identical values; the Android preset differs only by
        // turning anti-aliasing off and halving maximumLODLevel from 400 to 200.
        QualitySettings.antiAliasing = 2;
        QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
        QualitySettings.shadowResolution = ShadowResolution.Medium;
        QualitySettings.shadowProjection = ShadowProjection.CloseFit;
        QualitySettings.shadows = ShadowQuality.HardOnly;
        QualitySettings.shadowCascades = 2;
        QualitySettings.shadowDistance = 30.0f;
        QualitySettings.blendWeights = BlendWeights.TwoBones;
        QualitySettings.vSyncCount = 0;
        QualitySettings.maximumLODLevel = 400;
    }

    public void setAndroidQuality()
    {
        QualitySettings.antiAliasing = 0;
        QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
        QualitySettings.shadowResolution = ShadowResolution.Medium;
        QualitySettings.shadowProjection = ShadowProjection.CloseFit;
        QualitySettings.shadows = ShadowQuality.HardOnly;
        QualitySettings.shadowCascades = 2;
        QualitySettings.shadowDistance = 30.0f;
        QualitySettings.blendWeights = BlendWeights.TwoBones;
        QualitySettings.vSyncCount = 0;
        QualitySettings.maximumLODLevel = 200;
    }

    public void setIosQuality()
    {
        QualitySettings.antiAliasing = 2;
        QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
        QualitySettings.shadowResolution = ShadowResolution.Medium;
        QualitySettings.shadowProjection = ShadowProjection.CloseFit;
        QualitySettings.shadows = ShadowQuality.HardOnly;
        QualitySettings.shadowCascades = 2;
        QualitySettings.shadowDistance = 30.0f;
        QualitySettings.blendWeights = BlendWeights.TwoBones;
        QualitySettings.vSyncCount = 0;
        QualitySettings.maximumLODLevel = 400;
    }

    /// <summary>
    /// Clears both cached language maps and then relogs, so all text is fetched again in the new
    /// language.
    /// </summary>
    public void onLanguageChanged()
    {
        // 重新初始化资源字符串库
        WCGLanguageSqlite.instance.clearLanguageMap();
        WCGPGUILanguageSqlite.instance.clearLanguageMap();

        // 重新登录游戏
        this.relogin();
    }

    public string initJsonData()
    {
        // Reached through the singleton rather than this, but it reads the same mainCamera field
        // set in Init.
        var version = WCGSingleton<WCGGame>.instance.mainCamera.ClientVersionInfo;
        JsonData initInfo = new JsonData();
        // The current language goes in as its integer enum value, not as its name.
        initInfo["language"] = (int)WCGGameSetting.instance.getCurrentLanguage();
        // 客户端版本号
        if (version != null)
        {
            initInfo["ver"] = string.Format("{0}.{1}.{2}.{3}", version.majorVersion, version.minorVersion, version.revisionVersion, version.buildVersion);
        }
        // 登录方式
        if (WCGSingleton<WCGSDKDataMgr>.instance.isUseSDK())
        {
            // SDK登录方式
            initInfo["loginfrom"] = WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType.ToString();
            // 设备ID:
            if (WCGSingleton<WCGSDKDataMgr>.instance.sdkconfig != null)
            {
                // Without an SDK config the device id is an empty string, so the key is present in
                // every branch.
                initInfo["did"] = WCGSingleton<WCGSDKDataMgr>.instance.sdkconfig.udid;
            }
            else
            {
                initInfo["did"] = string.Empty;
            }
            // 渠道号
            if (WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.channel != null)
            {
                initInfo["channel"] = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.channel;
            }
            else
            {
                initInfo["channel"] = string.Empty;
            }
        }
        else
        {
            // 非SDK登录方式
            initInfo["loginfrom"] = string.Empty;
            // 设备ID:
            initInfo["did"] = string.Empty;
            // Without the SDK, loginfrom and did are empty and the channel is a fixed name rather
            // than one read from the login config.
            initInfo["channel"] = "mivito";
        }

        // Serialises the object into the JSON text that is returned; the keys are language, ver
        // (when present), loginfrom, did and channel.
        return JsonMapper.ToJson(initInfo);
    }

    /// <summary>
    /// Frees audio, marquee, icon textures and open windows before a battle starts.
    /// </summary>
    public void onEnterBattle()
    {
        // 关闭BGM
        WCGPlayAudioMgr.instance.stopBackgroundMusic();
        // 关闭跑马灯. 
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneHorseRaceLamp>.instance.isEntered)
        {
            // The marquee scene is quit only if it was entered, so quitScene is not called on a
            // scene that is not showing.
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneHorseRaceLamp>.instance.quitScene();
        }
        // 清除icon贴图
        WCGGGUITextureCacheMgr.instance.releaseUnusedTexture();
        // 关闭所有的界面
		WCGGGUICustomWndMgr.instance.discardAll();

    }

    /// <summary>
    /// 退出游戏, 重新登录账号, 清空一些游戏内数据
    /// </summary>
    public void relogin()
    {
        // 发送ADGE头
        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.reqADGameEvent(EWCGGameEventIndex.GE_LOGOUT, 0L, string.Empty, string.Empty, string.Empty, string.Empty);

        // 清空游戏内数据
        _reloginClear();

        // 断开与服务器的连接
        if (WCGGSClientListener.instance != null)
        {
            // Sending the logout event and clearing data both happen before the socket is closed.
            WCGGSClientListener.instance.logout();
        }

        // 关闭掉此前玩家动作带来的界面影响.比如活动, 商城界面
        _AWCGBasicAdditionUIScene.quitAllWCGAddtionScene();
        // Resets the message box manager after the addition scenes are closed, so no earlier
        // prompt survives into the login flow.
        WCGPMesMgr.instance.reset();

        // 打开过场菊花
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.enterScene();
        // The steps that follow wait for the loading scene's init delegate, so the stage switch
        // happens behind the loading screen.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.regInitDelegate(
            () =>
            {

                // Moves to the empty UI scene and stage first, so the old scene is torn down
                // before the login stage is entered.
                _ATWCGBasicUIScene<WCGGUISceneEmpty>.instance.enterScene();
                WCGPStageEmpty.instance.enterStage();
                WCGPStageEmpty.instance.regInitDelegate(
                    () =>
                    {
                        // The loading scene is removed only once the empty stage has finished
                        // initialising.
                        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.quitScene();

                        WCGPStageLogin.instance.enterStage();
                        // When the login stage is ready, the game-resource update check starts
                        // again.
                        WCGPStageLogin.instance.regInitDelegate(checkGameResUpdate);
                    } );

                // 清理掉所有的WCGPlayerInfo, WCGPlayerMember相关数据
                // 断网或退出账号
                WCGSingleton<WCGPlayerMgr>.instance.discard();
            } );
    }

    /// <summary>
    ///  设置desin size
    /// 
    ///  适配规则 
    /// 以960 * 640 为基准, 按设备屏幕比例调整宽或高
    /// 如果基准宽度与设备宽度之比不大于0.8, 则降低分辨率
    /// </summary>
    public void setDesignContentScale()
    {
        // A processor at 1600 MHz or more keeps the native resolution and skips the rest of the
        // method.
        if (SystemInfo.processorFrequency >= 1600)
        {
            // 处理器频率足够高时不更改分辨率
            return;
        }

        // The target size is computed once; if the scale test below fails, the fields stay zero
        // and the next call computes it again.
        if ((_m_iScaleWidth == 0) && (_m_iScaleHeight == 0))
        {

            int wid = Screen.currentResolution.width;
            int high = Screen.currentResolution.height;

            int desinWid = 960;
            int desinHigh = 640;

            float department = (float)desinWid / (float)desinHigh;

            float anchor = (float)wid / (float)high;


            // Widens or heightens the 960x640 base to match the screen's aspect. For 1920x1080 the
            // ratio is about 1.778, larger than 1.5, so the width becomes floor(640*1.778) = 1137.
            if (department < anchor)
            {
                desinWid = Mathf.FloorToInt(desinHigh * anchor);

            }
            else if (department > anchor)
            {
                desinHigh = Mathf.FloorToInt(desinWid / anchor);
            }

            // For 1920x1080 this gives 1137/1920, about 0.59, which is at or below 0.8, so
            // 1137x640 is cached; a scale above 0.8 leaves the native resolution alone.
            float scale = (float)desinWid / (float)wid;

            if (scale <= 0.8f)
            {
                _m_iScaleWidth = desinWid;
                _m_iScaleHeight = desinHigh;
            }
        }

        if ((_m_iScaleWidth > 0) && (_m_iScaleHeight > 0))
        {

            // Flips the width's parity by one before each apply, so 1137 becomes 1136. Because the
            // field keeps the changed value, later calls alternate between 1137 and 1136.
            if ((_m_iScaleWidth % 2) == 0)
            {
                _m_iScaleWidth ++;
            }
            else
            {
                _m_iScaleWidth --;
            }
            // The final true argument asks for full screen at the reduced size.
            Screen.SetResolution(_m_iScaleWidth, _m_iScaleHeight, true);
        }
    }

    /// <summary>
    /// 登录游戏后, 根据玩家在服务器上的状态初始化界面
    /// 空闲: 未完成新手引导则进入新手PVE关卡, 否则打开主界面
    /// 战斗或观战: 请求房间信息
    /// 确认中: 请求确认类型
    /// 其他: 打开主界面
    /// </summary>
    public void loginGameInitUINode()
    {

        // 再这里. 初始化完毕.关系到收发checkout msg
        _m_bIsInited = true;

        // Marks the game as initialised first, then picks the UI to open from the server-side
        // state of the current player.
        switch (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.serverState)
        {
            case EWCGUserState.IDLE:
                // Any player who has not finished the first tutorial is flagged as a new account
                // for the SDK data, even when no tutorial level is configured.
                if(!WCGSingleton<WCGOutCombatTutorialMgr>.instance.isTutorialDone(WCGSingleton<WCGRefCoreMgr>.instance.general.first_tutorial_id))
                {
                    WCGSingleton<WCGSDKDataMgr>.instance.isNewAccount = true;
                }

                // 新手引导场景.  这里的处理看似比较冗余. 只是很多情况. 都打开与进入UIScene比较合理
                if (WCGSingleton<WCGRefCoreMgr>.instance.general.first_tutorial_PVE_Level == 0 ||
                    WCGSingleton<WCGOutCombatTutorialMgr>.instance.isTutorialDone(WCGSingleton<WCGRefCoreMgr>.instance.general.first_tutorial_id))
                {
                    WCGSingleton<WCGGUIQueueMgr>.instance.AddNode( WCGGUIWndQueueMainNode.instance );
                }
                else
                {
                    // A nonzero tutorial level that is not yet done sends the player straight into
                    // that PVE level instead of the main window.
                    WCGSingleton<WCGPVEInfoMgr>.instance.reqEnterPVELevel( WCGSingleton<WCGRefCoreMgr>.instance.general.first_tutorial_PVE_Level );
                }
                break;
            case EWCGUserState.BATTLE:
            case EWCGUserState.OB_STATE:
                // Players in a battle or watching one ask the server for room info; the reply
                // drives what happens next.
                WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_010_ReqRoomInfo());
                break;
            case EWCGUserState.CONFIRMING:
                WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_021_ReqQueryConfirmType());
                break;
            case EWCGUserState.CHECK_READY:
            // CHECK_READY and every unlisted state fall through to the main window, the same as a
            // finished-tutorial IDLE player.
            default:
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode( WCGGUIWndQueueMainNode.instance );
                break;
        }
    }

    /// <summary>
    /// Uses the same state rules as loginGameInitUINode, but it enters the main stage instead of
    /// queueing the main window. It also leaves _m_bIsInited unchanged.
    /// </summary>
    public void enterGameByState()
    {
        switch (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.serverState)
        {
            case EWCGUserState.IDLE:
                if(!WCGSingleton<WCGOutCombatTutorialMgr>.instance.isTutorialDone(WCGSingleton<WCGRefCoreMgr>.instance.general.first_tutorial_id))
                {
                    WCGSingleton<WCGSDKDataMgr>.instance.isNewAccount = true;
                }
                if (WCGSingleton<WCGRefCoreMgr>.instance.general.first_tutorial_PVE_Level == 0 ||
                    WCGSingleton<WCGOutCombatTutorialMgr>.instance.isTutorialDone(WCGSingleton<WCGRefCoreMgr>.instance.general.first_tutorial_id))
                {
                    WCGGStageMain.instance.enterStageByPlayerState();
                }
                else
                {
                    WCGSingleton<WCGPVEInfoMgr>.instance.reqEnterPVELevel( WCGSingleton<WCGRefCoreMgr>.instance.general.first_tutorial_PVE_Level );
                }
                break;
            case EWCGUserState.BATTLE:
            case EWCGUserState.OB_STATE:
                WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_010_ReqRoomInfo());
                break;
            case EWCGUserState.CONFIRMING:
                WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_021_ReqQueryConfirmType());
                break;
            case EWCGUserState.CHECK_READY:
            default:
                WCGGStageMain.instance.enterStageByPlayerState();
                break;
        }
    }

	public void checkGameResUpdate()
	{
		// Builds a new resource core named "wcg_game" for this check, separate from
		// WCGGameResCore.instance.
		WCGGameResCore tmpCore = new WCGGameResCore( "wcg_game" );
		tmpCore.init( null );
		tmpCore.initRemoteResLoadMgr( LANRARIASettingFunc.getGameResUpdateURL(), 
			3,
			3,
			true,
			() => {
				// Runs only after the remote loader is set up. The completion callback continues
				// to the pre-game notice data. When an update is found, the player is told new
				// resources exist, and confirming requests a game restart rather than downloading
				// here.
				tmpCore.updateAllRes(
					_onDownloadingGameRes,
					WCGPStageLogin.instance.onReqGameBeforeNoticeData,
					(long _totalSize, Action _dealFunc) => {
						WCGPMesMgr.instance.showOneBtnMes( string.Format( WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*new_res" ) ), 
							WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*confirm" ),
							() => { WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.reqReStartGame(); } );
					} );

			} );
	}
    
    /// <summary>
    /// 更新资源
    /// </summary>
    public void initAreaPlatRes()
    {
        // Counts two steps, one for each resource core's remote setup; onAllResCoreInited runs
        // only after both have reported.
        ALStepCounter tmpCounter = new ALStepCounter();
        tmpCounter.resetAll();
        tmpCounter.chgTotalStepCount(2);
        tmpCounter.regAllDoneDelegate(this.onAllResCoreInited);

        // Logs the start point before either core begins setting up.
        LANRARIALoginLogPointMgr.instance.addMainLog(EWCGMivitoPHPEventIndex.UPDATE_GAMERES_AREAPLATRES_BEGIN);

        WCGAreaResCore.instance.initRemoteResLoadMgr(LANRARIASettingFunc.getPlatResUpdateURL(), 3, 
            3, true, tmpCounter.addDoneStepCount);
        WCGGameResCore.instance.initRemoteResLoadMgr(LANRARIASettingFunc.getGameResUpdateURL(), 3, 
            3, true, tmpCounter.addDoneStepCount);
    }

    private void _showMemoryNotEnough()
    {
        WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*memory_not_enough_clear"),
            WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*confirm"),
            Application.Quit);
    }

    private void _retStorageSize(bool _isSuc, long _size)
    {
        if (_m_RUmonitor == null)
        {
            return;
        }
        long diffSize = _m_RUmonitor.calTotalSize();

        if (diffSize <= 0)
        {
            _m_RUmonitor.startDownload();
            return;
        }

        if (_isSuc && ((diffSize * 5) > (_size * 1024)))
        {
            this._showMemoryNotEnough();
            return;
        }

        StringBuilder tmpSB = new StringBuilder();
        WCGCommon.appendFileSize(_m_RUmonitor.calTotalSize(), tmpSB);

        // 关闭底部的背景
        WCGPGUIWndLoadingBk.instance.hideWnd();

        string tmpMsg = string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*update_resource"), tmpSB.ToString());
        if (Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            tmpMsg = string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*update_resource_nonwifi"), tmpSB.ToString());
        }

        // 发送ADV2GameEvent 发送弹框升级消息
        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processADForClientVersion(string.Empty, EWCGMivitoPHPEventIndex._SHOW_RES_UPATE_WND, _m_RUmonitor.calTotalSize().ToString(), true, false);
        
        // 显示提示框
        WCGPMesMgr.instance.showOneBtnMes(tmpMsg,
            WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*confirm"),
            () =>
            {

                this._m_ACActionContainer.action += _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>.instance.quitScene;
                _m_bIsUpdatedRes = true;


                // 显示下载界面
                WCGPGUIWndLoadingBk.instance.showWnd();
                _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>.instance.enterScene();
                _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>.instance.regInitDelegate(_m_RUmonitor.startDownload);
               
            });


    }
    private void _upDateAllConuterDone()
    {
        WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.reqStorageSizeByPath(Application.persistentDataPath, _retStorageSize);
    }
    /// <summary>
    /// Sets up a two-step counter that each core advances once. A core advances it either from its
    /// done action, or from the callback that reports a pending size and deal function. When both
    /// have reported, the storage-size check runs.
    /// </summary>
    public void onAllResCoreInited()
    {
        LANRARIALoginLogPointMgr.instance.addMainLog(EWCGMivitoPHPEventIndex.UPDATE_GAMERES_ALLRESCORE_BEGIN);

        this._m_ACActionContainer = new WCGActionContainer();
        // _onGameResInited is the first action in the final container, so it runs when the
        // monitor's deal action fires.
        _m_ACActionContainer.action += _onGameResInited;

        this._m_RUmonitor = new WCGResUpdateMonitor();
        // The monitor reports progress through _onDownloadingGameRes and calls the container's
        // dealAction when its work ends.
        this._m_RUmonitor.setProcessDelegate(_onDownloadingGameRes, _m_ACActionContainer.dealAction);

        ALStepCounter updateAllCounter = new ALStepCounter();
        updateAllCounter.resetAll();
        updateAllCounter.chgTotalStepCount(2);
        updateAllCounter.regAllDoneDelegate(this._upDateAllConuterDone);
        // Registered after _upDateAllConuterDone, so the counter is reset only after the storage
        // request has been sent; the download-done actions also add steps to this counter.
        updateAllCounter.regAllDoneDelegate(updateAllCounter.resetAll);

        // Each registered core gets its own progress and done event indices, which the monitor
        // uses to track size and completion per core.
        WCGResUpdateMonitor.WCGResUpdateCoreInfo areaUpdateInfo = this._m_RUmonitor.regCoreInfo(EWCGMivitoPHPEventIndex.V2_AREA_RES_UPDATE_PROCESS_10, EWCGMivitoPHPEventIndex.V2_AREA_RES_UPDATE_DONE);
        WCGResUpdateMonitor.WCGResUpdateCoreInfo gameUpdateInfo = this._m_RUmonitor.regCoreInfo(EWCGMivitoPHPEventIndex.V2_GAME_RES_UPDATE_PROCESS_10, EWCGMivitoPHPEventIndex.V2_GAME_RES_UPDATE_DONE);

        {
            // Passing dealAction.action passes the delegate as it stands at that moment, so both
            // handlers must be added before the call.
            WCGActionContainer dealAction = new WCGActionContainer();
            dealAction.action += areaUpdateInfo.onDownloadDone;
            dealAction.action += updateAllCounter.addDoneStepCount;

            WCGAreaResCore.instance.updateAllRes(areaUpdateInfo.onDownloadingProcess, dealAction.action, (long _totalSize, Action _dealFunc) =>
            {
                // When the area core needs an update, its size and the function that starts its
                // download are stored on the monitor's info, and one counter step is added.
                areaUpdateInfo.setTotalSize(_totalSize);
                areaUpdateInfo.setDealFunc(_dealFunc);
                updateAllCounter.addDoneStepCount();
            });
        }

        // 更新gameres
        {
                // Mirrors the area block for game resources, using the second core info.
                WCGActionContainer dealAction = new WCGActionContainer();
                dealAction.action += gameUpdateInfo.onDownloadDone;
                dealAction.action += updateAllCounter.addDoneStepCount;

                WCGGameResCore.instance.updateAllRes( gameUpdateInfo.onDownloadingProcess, dealAction.action, (long _totalSize, Action _dealFunc) =>
                {
                    gameUpdateInfo.setTotalSize(_totalSize);
                    gameUpdateInfo.setDealFunc(_dealFunc);
                    // Adding this step can complete the counter and start the storage check, so
                    // the size and deal function are stored before it.
                    updateAllCounter.addDoneStepCount();
                } );
        }
    }
    /// <summary>
    /// Progress is (loaded + unzipped) / total / 2, since each byte is counted once for downloading
    /// and once for unzipping. With total 100, loaded 100 and unzipped 50, it shows 0.75 and
    /// "75.00%".
    /// </summary>
    protected void _onDownloadingGameRes(long _loadedSize, long _unzipSize, long _totalSize, bool _isDownloading)
    {
        double tmpD = _loadedSize + _unzipSize;
        tmpD = tmpD / _totalSize / 2;

        StringBuilder tmpSB = new StringBuilder();
        tmpSB.Append(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*gameres_downloading"));
        // The size text halves the same sum, so loaded 100 with unzipped 50 shows 75 of 100.
        WCGCommon.appendFileSize((_loadedSize + _unzipSize) / 2, tmpSB);
        tmpSB.Append("/");
        WCGCommon.appendFileSize(_totalSize, tmpSB);

        _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>.instance.setProcess((float)tmpD, (tmpD * 100).ToString("f2") + "%");
        _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>.instance.setLoadingTxt(tmpSB.ToString());
    }

    /// <summary>
    /// Loads "refdata/" plus the bundle name and writes each text asset in it as a file under the
    /// patch folder, reporting true only after every file is written.
    /// </summary>
    protected void _writeRes(string _abName, string _folderName, Action<bool> _doneDelegate)
    {
        WCGGameResCore.instance.loadAsset("refdata/" + _abName, (_isSuc, _assetObj) =>
        {

            // A failed load or a null asset reports false and writes nothing.
            if (false == _isSuc || null == _assetObj)
            {
                Debug.LogError("Init res: " + _abName + " Error!!!");
                if (null != _doneDelegate)
                {
                    _doneDelegate(false);
                }
                return;
            }

            string tmpRootPath = WCGGameResCore.instance._patchInfo.patchLocalFullPath + "/" + _folderName;
            if (Directory.Exists(tmpRootPath))
            {
                // The folder is deleted and recreated, so files from an earlier export that are no
                // longer in the bundle do not remain.
                Directory.Delete(tmpRootPath, true);
            }
            Directory.CreateDirectory(tmpRootPath);

            TextAsset[] tmpAssetAry = _assetObj.assetBundle.LoadAllAssets<TextAsset>();
            TextAsset tmpTextAsset = null;
            for (int i = 0; i < tmpAssetAry.Length; i++)
            {
                tmpTextAsset = tmpAssetAry[i];
                if (null == tmpTextAsset)
                {
                    continue;
                }
                // Each file is named after its asset name, and any existing file at that path is
                // removed before writing.
                string tmpPath = tmpRootPath + "/" + tmpTextAsset.name;
                if (File.Exists(tmpPath))
                {
                    File.Delete(tmpPath);
                }
                var tmpWriter = new StreamWriter(tmpPath);
                if (null == tmpWriter)
                {
                    Debug.LogError("res: " + _abName + " write error!" + tmpTextAsset.name);
                    if (null != _doneDelegate)
                    {
                        _doneDelegate(false);
                    }
                    return;
                }

                tmpWriter.Write(tmpTextAsset.text);
                tmpWriter.Close();
                tmpWriter.Dispose();
            }

            if (null != _doneDelegate)
            {
                _doneDelegate(true);
            }
        }, null);
    }
    /// <summary>
    /// Reports the update success with the player's UID before deciding whether the exported text
    /// data must be rewritten.
    /// </summary>
    protected void _onGameResInited()
    {
        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString(), EWCGMivitoPHPEventIndex.UPDATE_GAMERES_SUC, string.Empty, true, false);

        // Exports again when the remote resource version differs from the stored export version,
        // or when this session downloaded resources; otherwise it goes straight to _onExportDone.
        if (WCGGameResCore.instance.remoteVersionNum != WCGAIExportSetting.instance.aiExportAssetVersion || _m_bIsUpdatedRes)
        {
            ALStepCounter stepCounter = new ALStepCounter();
            stepCounter.chgTotalStepCount(2);
            // The new version is stored only after both exports succeed, so a failed export is
            // retried on the next run.
            stepCounter.regAllDoneDelegate(() =>
            {
                WCGAIExportSetting.instance.setAIExportAssetVersion(WCGGameResCore.instance.remoteVersionNum);
            });
            stepCounter.regAllDoneDelegate(_onExportDone);

            _writeRes("ai.unity3d", "ai", (bool _res) =>
            {
                if (_res)
                {
                    stepCounter.addDoneStepCount();
                }
                else
                {
                    // On failure the counter is not advanced, so _onExportDone never runs;
                    // confirming the message relogs instead.
                    WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*expand_res_fail"),
                        WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*confirm"),
                         WCGSingleton<WCGGame>.instance.relogin);
                }
            });
            _writeRes("ab_battle.unity3d", "ab_battle", (bool _res) =>
            {
                if (_res)
                {
                    stepCounter.addDoneStepCount();
                }
                else
                {
                    WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*expand_res_fail"),
                       WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*confirm"),
                       WCGSingleton<WCGGame>.instance.relogin);
                }
            });
        }
        else
        {
            _onExportDone();
        }
    }
    /// <summary>
    /// Loads the shared shader bundle and keeps it loaded, then initialises the common info whether
    /// or not that load worked.
    /// </summary>
    protected void _onExportDone()
    {
        WCGGameResCore.instance.loadAsset("common/shader.unity3d", (_isSuc, _assetObj) =>
        {

            if (false == _isSuc || null == _assetObj)
            {
                WCGGameCommonInfo.instance.init(_onCommonInfoInit);
                return;
            }

            // Keeps the bundle loaded so its shaders are there for the later warm-up in
            // _onCommonInfoInit.
            _assetObj.staticAssetBundle();

            // 加载shader.确保在parallel的任务列表中是第一个被加载的.
            WCGGameCommonInfo.instance.init(_onCommonInfoInit);
        }, null );
    }
    protected void _onCommonInfoInit()
    {
        WCGFieldOfViewMgr.initFogEnv( WCGGameCommonInfo.instance.obj.deepFogAlpha, WCGGameCommonInfo.instance.obj.fogTravalledAlpha );
        // Reports login progress at 85% and then 90% as the shader warm-up and common bundle steps
        // begin.
        WCGPStageLogin.instance.setLaunchGameProcess( 0.85f, "85%", "#*loadshader", false );
        Shader.WarmupAllShaders();
        WCGPStageLogin.instance.setLaunchGameProcess( 0.9f, "90%", "#*loadcommonab", false );
        ALStepCounter stepCounter = new ALStepCounter();
        // The step total is the number of common bundle paths plus two, for the ref cores and the
        // language database. With an empty list the counter still waits for those two.
        stepCounter.chgTotalStepCount(WCGGameCommonInfo.instance.obj.commonAssetBundlePathList.Count + 2);
        // When every step is done, the listener learns local loading is over and the login stage
        // requests the pre-game notice data.
        stepCounter.regAllDoneDelegate(WCGGSClientListener.onLocalResLoadOver);
        stepCounter.regAllDoneDelegate(WCGPStageLogin.instance.onReqGameBeforeNoticeData);

        for (int i = 0; i < WCGGameCommonInfo.instance.obj.commonAssetBundlePathList.Count; i++)
        {
            WCGGameResCore.instance.loadAsset(WCGGameCommonInfo.instance.obj.commonAssetBundlePathList[i],
            (_isSuc, _assetObj) =>
            {
                if (false == _isSuc || null == _assetObj)
                {
                    // A failed bundle still counts as a step, so one missing bundle does not stall
                    // the whole counter.
                    stepCounter.addDoneStepCount();
                    return;
                }
                _assetObj.staticAssetBundle();

                // The bundle path is compared case-insensitively, and only the font bundle fills
                // commonFont, with the asset named "Font_blod".
                if( _assetObj.idx.Equals( "common/font.unity3d", StringComparison.OrdinalIgnoreCase ) )
                {
                    _m_fCommonFont = _assetObj.load( "Font_blod" ) as Font;
                }

                stepCounter.addDoneStepCount();
            }, null );
        }

        // Each of these two calls adds one step when it finishes, matching the +2 in the total
        // above.
        WCGSingleton<WCGRefCoreMgr>.instance.InitAllRefCore(stepCounter.addDoneStepCount);
        WCGLanguageSqlite.instance.initDB(stepCounter.addDoneStepCount);
        // Everything from here runs right away, without waiting for the bundle or ref-data steps
        // to finish.
        WCGFogMeshMgr.instance.setFogMat( WCGGameCommonInfo.instance.obj.fogMat );
        WCGSingleton<WCGGGUIButtonEventMgr>.instance.Init();
        WCGSingleton<WCGCasualMatchBtnDealerMgr>.instance.Init();
        WCGSingleton<WCGQualifyingMatchBtnDealerMgr>.instance.Init();

        // 初始活动窗口控制器
        WCGSingleton<WCGGGUICustomActivityWndMgr>.instance.Init();
        // 初始化商城相关窗口控制器
        WCGSingleton<WCGGGUICustomShopWndMgr>.instance.Init();
        WCGSingleton<WCGGGUICustomRechargeGoodsWndMgr>.instance.Init();
        // 初始化人物预览窗口
        WCGSingleton<WCGGGUICustomActorBodyWndMgr>.instance.Init();
        // 刷新时间窗口
        WCGSingleton<WCGGGUICustomShopRefreshTimeWndMgr>.instance.Init();
        // 版本更新奖励文字
        WCGSingleton<WCGGGUIVersionUpRewardWndMgr>.instance.Init();
        // 初始化赛季剩余时间窗口
        WCGSingleton<WCGGGUICustomSeasonRemainTimeWndMgr>.instance.Init();
        // 初始化配置文件的动作
        WCGSingleton<WCGGSubPrefabActionMgr>.instance.Init();
    }


    /// <summary>
    /// Returns at once when the ref cores are not initialised; nothing is cleared then, and
    /// _m_bIsInited keeps its value.
    /// </summary>
    private void _reloginClear()
    {
        if(!WCGSingleton<WCGRefCoreMgr>.instance.isInited)
        {
            return;
        }

        // Marks the game as not initialised before wiping state; loginGameInitUINode sets it back
        // after the next login.
        _m_bIsInited = false;

        // 断网或退出账号
        WCGSingleton<WCGPlayerMgr>.instance.discard();

        // 清除邮件列表
        WCGSingleton<LANRARIAEmailMgr>.instance.clear();
        // 清除游戏中商店物品
        LANRARIADailyShopMgr.instance.clearAll();
        // Each shop manager is cleared on its own, so a new shop manager needs its own line here
        // to be reset on relogin.
        LANRARIASilverShopMgr.instance.clearAll();
        LANRARIASummonShopMgr.instance.clearAll();
        LANRARIAGuildShopMgr.instance.clearAll();
        WCGSingleton<LANRARIARechargeShopMgr>.instance.clearAll();
        LANRARIAGuideShopMgr.instance.clearAll();
        LANRARIAGiftShopMgr.instance.clearAll();
        LANRARIAArenaShopMgr.instance.clearAll();
        // 清除充值CD管理器
        WCGSingleton<LANRARIARechargeCDMgr>.instance.clearAll();
        // 清除PVE信息
        WCGSingleton<WCGPVEInfoMgr>.instance.clear();
        // 清除英雄信息
        WCGSingleton<WCGTeamMemberMgr>.instance.clearAll();
        // Clears custom-battle team members as well as the main team members.
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.clearAll();
        // 重置音效播放列表信息
        WCGPlayAudioMgr.instance.reset();
        // 清除公告相关
        WCGSingleton<NoticeMgr>.instance.clear();
        // 清除各种状态
        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.clearAll();

        // 清除卡牌信息
        WCGSingleton<WCGCardInfoMgr>.instance.clear();

        //清除玩家工会信息
        WCGSingleton<WCGGuildMgr>.instance.clear();
        // 条件解锁功能管理器
        WCGSingleton<WCGUnlockFuncMgr>.instance.clear();
        // 清除Other玩家信息.用于查看他人资料
        WCGSingleton<WCGOtherPlayerMgr>.instance.clear();
        // 清空 创建房间信息
        WCGSingleton<WCGCustomBattleRoomMgr>.instance.clear();
        // 任务管理
        WCGSingleton<WCGTaskMgr>.instance.clear();
        // 设置角色战场等级
        WCGSingleton<LANRARIABattleTeamSetting>.instance.reset();
        // Season and fair-arena data are reset along with the other match managers.
        WCGSingleton<WCGSeasonMgr>.instance.clear();
        WCGSingleton<WCGEquitableArenaMgr>.instance.reset();

        // 清理SDK数据
        WCGSingleton<WCGSDKDataMgr>.instance.clear();

        // 清除vip, 玩家活动相关的数据
        WCGSingleton<WCGActivityMgr>.instance.clear();
        // 清除聊天信息
        WCGSingleton<WCGBattleCommunicationMgr>.instance.clear();

        // 随机召唤
        WCGSingleton<WCGRandomCardsMgr>.instance.Clear();

        // 游戏中背包管理器
        WCGSingleton<WCGBagMgr>.instance.clear();
        // 成就管理器
        WCGSingleton<WCGAchieveMgr>.instance.clear();
        // 广告数据相关的
        WCGSingleton<WCGStartUpAdMgr>.instance.reset();
        // 玩家对局记录管理
        WCGSingleton<WCGPlayerRecordMgr>.instance.clear();
        // 清空时间转换用户的id
        LANRARIATimeUtil.clear();
        // 卡牌buffer
        WCGSingleton<WCGPlayerBuffMgr>.instance.reset();
        // 备注
        WCGSingleton<WCGRemarkSysMgr>.instance.clear();
        // 清除新手教学数据
        WCGSingleton<WCGOutCombatTutorialMgr>.instance.clear();
        // 头像背景管理清空
        WCGSingleton<WCGIconBgkMgr>.instance.clearAll();
        // Also clears local push data, so the next account starts without the old one's pushes.
        WCGSingleton<WCGSDKAPILocalPushMgr>.instance.clear();
        // 社交
        WCGSingleton<WCGSocialMgr>.instance.clear();
        // 好友
        WCGSingleton<WCGFriendMgr>.instance.clear();
        // 最近玩家
        WCGSingleton<LANRARIARecentGameMgr>.instance.clear();
        // 对局
        WCGSingleton<WCGBattleRecordMgr>.instance.clear();
        // Resource, chat, voice input, race selection and UI queue state are cleared together, so
        // the next login starts with an empty window queue.
        WCGSingleton<WCGPlayerResourceMgr>.instance.clear();
        LANRARIAChatInfo.instance.clear();
        WCGSingleton<WCGVoiceInputOpMgr>.instance.clear();
        WCGSingleton<WCGSelectRaceMgr>.instance.clear();
        WCGSingleton<WCGGUIQueueMgr>.instance.Clear();
        // 清除新手阶段需求的临时数据
        WCGSingleton<PveAddSceneLocationMgr>.instance.discard();
		
		// Discards every custom window last, after all managers have been cleared.
		WCGGGUICustomWndMgr.instance.discardAll();

    }

    public void openIsInTutorial()
    {
        // Only these two methods change the tutorial flag; other code reads it through
        // isInTutorial.
        _m_bIsInTutorial = true;
    }

    public void closeIsInTutorial()
    {
        _m_bIsInTutorial = false;
    }


}
