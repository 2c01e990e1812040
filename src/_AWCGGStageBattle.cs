/*
 * Abstract base for battle stages that owns the battle manager, the current operation state and a
 * distance-based game object manager. It runs loading and teardown around them. The constructor
 * copies settings from the dungeon reference. Entering registers the static instance, shows an
 * empty UI scene and, once that scene initializes, starts loading on the next frame. Loading has
 * three phases whose progress feeds totalLoadProcess: the 3D scene, then notice/cache/tutorial
 * preloads counted by a step counter, then a subclass load reporting through a callback. Quitting
 * reverses the setup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public abstract class _AWCGGStageBattle : _ATWCGBasicGameStage
{
    /// <summary>
    /// Set in _onEnterStage, and cleared in _onQuitStage only while it still refers to the quitting
    /// stage, so an older stage's quit cannot clear a newer one.
    /// </summary>
    protected static _AWCGGStageBattle _g_instance;

    /// <summary>
    /// Current operation state, where null means none. Changes go through SetOperationState or
    /// quitOperationState so that OnExit/OnEnter calls and the dispatch tip stay in step.
    /// </summary>
    protected StageOperation _m_eOperationState;

    protected WCGBattleMgr _m_sBattleMgr;

    protected ALStepCounter m_StepCounter = new ALStepCounter();

    //是否需要检测时间偏差
    public abstract bool needPauseWhenTimeLineErr
    {
        get;
    }

    //是否为录像
    public abstract bool IsReplay
    {
        get;
    }

    //是否采用深度雾
    public abstract bool IsDeepFog
    {
        get;
    }

    //是否采用网络模式
    public abstract bool IsNetwork
    {
        get;
    }

    public abstract bool IsTestBattle
    {
        get;
    }

    public abstract int DelayTime
    {
        get;
    }

    public abstract bool NeedCheckActor
    {
        get;
    }

    public abstract bool NeedShowResult
    {
        get;
    }

    public abstract bool NeedShowResultGrade
    {
        get;
    }

    public abstract bool NeedShowCamp
    {
        get;
    }

    public abstract bool NeedShowResultReward
    {
        get;
    }

    public abstract bool NeedShowReplayButton
    {
        get;
    }

    public abstract bool NeedShowPing
    {
        get;
    }

    WCGMapGroupObj _m_goShowMapGroupObj;
    /// <summary>
    /// Camera focus minus camera position, divided by its own y when y is not zero, so that y
    /// becomes 1. For example, (4, -2, 6) becomes (-2, 1, -3).
    /// </summary>
    Vector3 _m_vMapGroupNormalizeForward;

    //退出操作状态，切换回普通操作状态
    public void quitOperationState(StageOperation _state)
    {
        // Acts only when _state is the current state, so a null or already replaced state is
        // ignored. The old state exits toward a new NormalStageOp, which then enters with the old
        // state as its predecessor.
        if (_state == null || _state != _m_eOperationState)
        {
            return;
        }
        NormalStageOp opState = new NormalStageOp();
        StageOperation tempOperation = _m_eOperationState;
        if (tempOperation != null)
        {
            tempOperation.OnExit(opState);
        }
        _m_eOperationState = opState;
        if (_m_eOperationState != null)
        {
            _m_eOperationState.OnEnter(tempOperation);
        }
        _onSetOperationState();
    }
    //检查操作状态的有效性
    public void checkOperationStateEnable()
    {
        //当操作状态不可用时，设置回默认状态
        if (_m_eOperationState == null)
        {
            return;
        }
        // If the current state no longer passes checkEnable for this manager, it is replaced by
        // the default operation that the state itself builds, through SetOperationState.
        if (!_m_eOperationState.checkEnable(_m_sBattleMgr))
        {
            SetOperationState(_m_eOperationState.makeDefaultOperation(_m_sBattleMgr));
        }
    }

    public void onTimerCheck()
    {
        // Order: game objects are checked against the camera centre first, then the operation
        // state's validity, then the subclass hook.
        _m_gmGameObjMgr.check(WCGSingleton<WCGBattleCameraControl>.instance.getCenterPos());
        checkOperationStateEnable();
        _onTimerCheck();
    }

    protected abstract void _onTimerCheck();

    public void onShowTimerCheck()
    {
        _onShowTimerCheck();
    }

    protected abstract void _onShowTimerCheck();

    public abstract void onTick();

    public abstract void onConfirmBuilding(WCGActorRefObj _buildingRef, WCGActorLevel _buildingLevel);

    //供继承的刷新数据方法
    public virtual void readyBattleData(Func<WCGBattleTeam, bool> _judgeFunc)
    {
        // Fog flags come from the dungeon reference. OnSelfGroupChange then resets the camera for
        // whichever team the manager now treats as self.
        _m_sBattleMgr.initBattleData(_m_bIsFogDisable, _m_bIsForceNoDeepFog, _judgeFunc);
        OnSelfGroupChange();
    }

    //供继承的刷新单位方法
    public virtual void initBattleUnit()
    {
        _m_sBattleMgr.initUnits();
    }

    //供继承的开始战斗方法
    public virtual void beginBattle(long _tickTime)
    {
        // Fog info and offset are refreshed before the subclass hook and the manager start.
        // _afterBeginBattle runs only once the manager has begun.
        WCGCameraController.instance.refreshFogInfo();
        WCGCameraController.instance.refreshFogOffset();
        _onBeginBattle();
        _m_sBattleMgr.beginBattle(_tickTime);
        _afterBeginBattle();
    }

    public void noticeResNotEnough(List<EWCGResouceType> _resType)
    {
        // A null list shows nothing. Otherwise one general text notice is shown, then one per-type
        // notice for each entry, duplicates included. An empty list still shows the general
        // notice.
        if (_resType == null)
        {
            return;
        }
        noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*SKILL_RES_NOT_ENOUGH"));
        for (int i = 0; i < _resType.Count; i++)
        {
            noticeResNotEnough(_resType[i]);
        }
    }

    /// <summary>
    /// _onBeginBattle runs before the manager starts the battle and _afterBeginBattle after it.
    /// _onClearBattleRes runs during quit, after the UI scenes are closed and before the manager is
    /// cleared.
    /// </summary>
    protected abstract void _onBeginBattle();

    protected abstract void _afterBeginBattle();

    protected abstract void _onClearBattleRes();

    public virtual bool judgeTeamCanSee(WCGBattleTeam _team)
    {
        if (_m_sBattleMgr == null)
        {
            // With no manager no team is visible; otherwise a team is visible when it is an ally
            // or friend of the self team under that relation constant.
            return false;
        }
        return WCGBattleCommon.IsRelationship(_m_sBattleMgr.SelfTeam, _team, WCGResCommon.WCG_C_RELATION_ALLY_FRIEND);
    }

    protected _AWCGGStageBattle(WCGDungeonRefObj _dungenonRef,
        long _battleId,
        int _battleStageLevel,
        float _timeScale, EWCGRoomType _roomType)
    {
        // A null dungeon reference returns early, leaving every field at its default, including a
        // null battle manager and game object manager.
        if (_dungenonRef == null)
        {
            return;
        }
        _m_bCloseBgm = _dungenonRef.close_bgm;
        _m_bIsFogDisable = _dungenonRef.is_fog_disable;
        _m_bIsForceNoDeepFog = _dungenonRef.is_force_no_deep_fog;
        _m_sBattleMgr = new WCGBattleMgr(this, _dungenonRef, _battleId, _battleStageLevel);
        _m_lBackGroundMusicIndex = _dungenonRef.battle_music;
        _m_bCheckBattleLogicLegality = _dungenonRef.check;
        _m_lStageLoadPrefabList = _dungenonRef.stage_load_prefab_list;
        _m_eRoomType = _roomType;
        // All three load phases start at zero progress.
        _m_fLoadTDSceneProcess = 0.0f;
        _m_fLoadNoticeProcess = 0.0f;
        _m_fLoadRealLoadProcess = 0.0f;
        _m_gmGameObjMgr = new WCGBattleGameObjMgr();
    }

    private bool _m_bCheckBattleLogicLegality;

    private bool _m_bIsFogDisable;

    private bool _m_bIsForceNoDeepFog;

    private bool _m_bCloseBgm;

    private long _m_lBackGroundMusicIndex;

    private List<WCGCommonAssetPathInfo> _m_lStageLoadPrefabList;

    //这个是场景加载的进度
    private float _m_fLoadTDSceneProcess;
    //这个是计时器里面加载资源的进度
    private float _m_fLoadNoticeProcess;
    //这个是coroutine里面的进度
    private float _m_fLoadRealLoadProcess;

    private EWCGRoomType _m_eRoomType;


    public static _AWCGGStageBattle instance
    {
        get
        {
            return _g_instance;
        }
    }

    public override EWCGUIStageType stageType
    {
        get
        {
            return EWCGUIStageType.BATTLE;
        }
    }

    public override bool needCheckTutorial
    {
        get
        {
            return false;
        }
    }

    public override bool canShowGetItemNotice
    {
        get
        {
            return false;
        }
    }

    protected override void _onEnterStage()
    {
        //进入battle之后，强制解除input锁，防止前一状态进入该状态时忘了解除。
        WCGSingleton<WCGNewInputListener>.instance.unlockInput();

        WCGSingleton<WCGGame>.instance.onEnterBattle();

        // Objects registered for distance management go to this stage's manager. The max distance
        // is 2.55 times the map's max camera size, so a size of 20 gives 51.
        WCGDistanceGameObjMgr.instance.setRegAction(_m_gmGameObjMgr.regGameObj);
        _m_gmGameObjMgr.setMaxDis(_m_sBattleMgr.MapRef.max_camera_size * 2.55f);

        // Visible bounds reach 10% past each screen edge. On a 1920x1080 screen, width runs from
        // -192 to 2112 and height from -108 to 1188.
        _m_fShowMaxWidth = Screen.width * 1.1f;
        _m_fShowMaxHeight = Screen.height * 1.1f;
        _m_fShowMinWidth = Screen.width * -0.1f;
        _m_fShowMinHeight = Screen.height * -0.1f;

        WCGSingleton<BattleResultMgr>.instance.reinitBattleStep();

        // Set before loading starts; _startLoadStage compares against it, so a stage replaced in
        // the meantime does not load.
        _g_instance = this;

        WCGSingleton<WCGOutCombatTutorialMgr>.instance.quitOutCombatTutorial();
        _ATWCGBasicUIScene<WCGGUISceneEmpty>.instance.enterScene();
        // Loading waits until the empty scene has initialized, and then one more frame.
        _ATWCGBasicUIScene<WCGGUISceneEmpty>.instance.regInitDelegate(() =>
        {
            ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(_startLoadStage));
        });
    }

    protected void _startLoadStage()
    {
        // Skips loading if the deferred task runs after another stage became the instance or after
        // this one quit.
        if (_g_instance != this)
        {
            return;
        }

        WCGSingleton<WCGGame>.instance.mainCamera.openFog();

        WCGAreaMeshMgr.instance.init();

        //初始化摄像机限制
        WCGMapRefObj mapRefObj = _m_sBattleMgr.MapRef;

        WCGSingleton<WCGBattleCameraControl>.instance.Init(mapRefObj.min_camera_size, mapRefObj.max_camera_size);

        WCGShadowRenderMgr.instance.setShadowAlpha(mapRefObj.shadow_alpha);

        WCGBattleMgr mgr = _m_sBattleMgr;
        // Subscribes to self group changes. _onQuitStage removes the same handler.
        mgr.onSelfGroupChg = (Action)System.Delegate.Combine(mgr.onSelfGroupChg, new System.Action(OnSelfGroupChange));

        _m_goShowMapGroupObj = _m_sBattleMgr.BattleInfo.GetMapGroupObj();
        _m_vMapGroupNormalizeForward = _m_goShowMapGroupObj.group_camera_setting.cameraFocusPosition - _m_goShowMapGroupObj.group_camera_setting.cameraPosition;

        // The vector is only divided when y is nonzero; a flat vector keeps its length.
        if (_m_vMapGroupNormalizeForward.y != 0.0f)
        {
            _m_vMapGroupNormalizeForward = _m_vMapGroupNormalizeForward / _m_vMapGroupNormalizeForward.y;
        }

        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(() =>
	    {
		    Vector3 diff = _m_goShowMapGroupObj.group_camera_setting.cameraFocusPosition - _m_goShowMapGroupObj.group_camera_setting.cameraPosition;
		    Vector3 temp = diff.normalized;
		    // Places the audio listener at the distance along the unit view direction where the
		    // camera's height reaches 10. For example, camera y 30 with direction y -0.5 gives (10
		    // - 30) / -0.5 = 40. This is deferred to the next frame.
		    WCGSingleton<WCGGame>.instance.mainCamera.setAudioListenerPos((10.0f - _m_goShowMapGroupObj.group_camera_setting.cameraPosition.y) / temp.y);
	    }));

        WCGBattlePlayAudioMgr.instance.playBackgroundMusic(_m_lBackGroundMusicIndex);

        // _onTDSceneProcessing records the scene's progress. _preloadSpecialNotice, which sets
        // that progress to 1, begins the next loading phase.
        _ATWCGBasicTDScene<WCGGTDSceneBattle>.instance.enterScene(_m_goShowMapGroupObj.scene, _onTDSceneProcessing, _preloadSpecialNotice);

    }

    protected void _onTDSceneProcessing(float _process)
    {
        _m_fLoadTDSceneProcess = _process;
    }

    protected void _preloadSpecialNotice()
    {
        _m_fLoadTDSceneProcess = 1.0f;

        ALStepCounter _stepCounter = new ALStepCounter();
        // Steps are one per special notice, one for the shared cache and one per tutorial entry,
        // so 3 notices and 2 tutorials give 6. Each completion sets notice progress to done/total,
        // e.g. 3 of 6 gives 0.5. When every step is done, _onAllLoaded runs.
        _stepCounter.chgTotalStepCount(_m_sBattleMgr.MapRef.special_notice_list.Count + 1 + _m_sBattleMgr.DungeonRef.battleTutorialInfoList.Count);
        _stepCounter.regAllDoneDelegate(_onAllLoaded);

        WCGSingleton<WCGGGUIAddSceneBattleSpecialNotice>.instance.enterScene();
        WCGSingleton<WCGGGUIAddSceneBattleSpecialNotice>.instance.regInitDelegate(() =>
        {
            // Notice loads start only after the notice scene has initialized.
            for (int i = 0; i < _m_sBattleMgr.MapRef.special_notice_list.Count; i++)
            {
                WCGSingleton<WCGGGUIAddSceneBattleSpecialNotice>.instance.load(_m_sBattleMgr.MapRef.special_notice_list[i], () =>
                {
                    _stepCounter.addDoneStepCount();
                    _m_fLoadNoticeProcess = (float)_stepCounter.doneStep / (float)_stepCounter.totalStep;
                });
            }

        });

        // The shared cache counts as the single extra step in the total.
        WCGGameCommonInfo.instance.iniAllCache(() =>
        {
            _stepCounter.addDoneStepCount();
            _m_fLoadNoticeProcess = (float)_stepCounter.doneStep / (float)_stepCounter.totalStep;

        });

        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.enterScene();

        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.regInitDelegate(() =>
        {
            // Tutorial preloads also wait for their scene to initialize, and each adds one done
            // step.
            for (int i = 0; i < _m_sBattleMgr.DungeonRef.battleTutorialInfoList.Count; i++)
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.preload(_m_sBattleMgr.DungeonRef.battleTutorialInfoList[i], () =>
                {
                    _stepCounter.addDoneStepCount();
                    _m_fLoadNoticeProcess = (float)_stepCounter.doneStep / (float)_stepCounter.totalStep;
                });
            }

        });
    }
    protected void _onAllLoaded()
    {
        // The notice phase is forced to 1 before the subclass load starts reporting through
        // _setLoadRealLoadProcess.
        _m_fLoadNoticeProcess = 1.0f;

        _onTDSCeneLoaded(_setLoadRealLoadProcess);
    }
    /// <summary>
    /// Final, subclass-defined loading phase. Progress reported through the delegate fills the 0.6
    /// share of totalLoadProcess.
    /// </summary>
    protected abstract void _onTDSCeneLoaded(Action<float> _processDelegate);
    protected void _setLoadRealLoadProcess(float _process)
    {
        _m_fLoadRealLoadProcess = _process;
    }

    protected override void _onQuitStage()
    {
        // Teardown order: audio and distance tracking, then any additional UI scenes still
        // entered, then subclass cleanup, camera and input, and last the battle manager.
        WCGBattlePlayAudioMgr.instance.discard();

        WCGDistanceGameObjMgr.instance.reset();

        _m_gmGameObjMgr.discard();

        if (WCGSingleton<WCGGGUIAddSceneBattleSpecialNotice>.instance.isEntered)
        {
            WCGSingleton<WCGGGUIAddSceneBattleSpecialNotice>.instance.quitScene();
        }

        if (WCGSingleton<WCGGGUIAddSceneBattleRaceFace>.instance.isEntered)
        {
            WCGSingleton<WCGGGUIAddSceneBattleRaceFace>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleMenu>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleMenu>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.quitScene();
        }

        _onClearBattleRes();

        WCGSingleton<WCGGame>.instance.mainCamera.resetAudioListenerPos();
        WCGSingleton<WCGNewInputListener>.instance.setInputObj(null);
        WCGSingleton<WCGBattleCameraControl>.instance.Clear();

        _m_sBattleMgr.Clear();
        _m_sBattleMgr.end();
        WCGBattleMgr mgr = _m_sBattleMgr;
        // Removes the handler added in _startLoadStage.
        mgr.onSelfGroupChg = (Action)System.Delegate.Remove(mgr.onSelfGroupChg, new System.Action(OnSelfGroupChange));

        WCGSingleton<WCGGame>.instance.mainCamera.closeFog();

        WCGGameCommonInfo.instance.clearAllCache();

        // Only clears the static instance when it still points at this stage.
        if (_g_instance == this)
        {
            _g_instance = null;
        }

        WCGAreaMeshMgr.instance.discard();
    }

    public void onBattleEndUIFunc()
    {
        // Closes the in-battle menu, race face, AI hosting and tooltip scenes that are entered,
        // and hides special notices. The tutorial scene is left open, unlike in _onQuitStage.
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleMenu>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleMenu>.instance.quitScene();
        }

        if (WCGSingleton<WCGGGUIAddSceneBattleRaceFace>.instance.isEntered)
        {
            WCGSingleton<WCGGGUIAddSceneBattleRaceFace>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAiHosting>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAiHosting>.instance.quitScene();
        }

        WCGSingleton<WCGGGUIAddSceneBattleSpecialNotice>.instance.hideAll();

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.quitScene();
        }
    }

    //进入时传参来更新状态
    public void SetOperationState(StageOperation _state)
    {
        // The old state exits knowing the new one, and the new one enters knowing the old. Either
        // may be null, and passing null leaves no operation state. The dispatch tip is refreshed
        // afterwards.
        StageOperation tempOperation = _m_eOperationState;
        if (tempOperation != null)
        {
            tempOperation.OnExit(_state);
        }
        _m_eOperationState = _state;
        if (_m_eOperationState != null)
        {
            _m_eOperationState.OnEnter(tempOperation);
        }
        _onSetOperationState();
    }

    public void OnSelfGroupChange()
    {
        // Needs a self team with a group object. The camera is rebuilt from that group's settings:
        // orthographic size 3, the position held as a fixed offset from the focus, and the focus
        // at the origin.
        WCGBattleTeam self_team = _m_sBattleMgr.SelfTeam;

        //摄像机基础设定改变，-> 初始化摄像机
        WCGCameraController.instance.setCamera( self_team.GroupObj.group_camera_setting);
        WCGCameraController.instance.chgOrthographicSize(3.0f);

        WCGCameraController.instance.setCameraPosController(new ALCameraPosControllerStaticPos(self_team.GroupObj.group_camera_setting.cameraPosition - self_team.GroupObj.group_camera_setting.cameraFocusPosition));
        WCGCameraController.instance.setCameraFocusController(new ALCameraFocusControllerStaticPos(Vector3.zero));

        WCGSingleton<WCGBattleCameraControl>.instance.setCameraMapInfo(self_team.GroupObj.group_camera_setting.cameraFocusPosition,
            _m_sBattleMgr.MapRef);

        // Rotation-dependent UI is updated a frame later, after the new camera settings are
        // applied.
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(() =>
        {
            FaceCameraMgr.instance.setRotation(WCGCameraController.instance.cameraRotation);
			WCGGGUIWndBattle.instance.RefreshMinimaRotation();
		}));

        WCGAreaAssistOpMgr.instance.hideAll();

        //退出单位操控
        SetOperationState(null);
    }

    private void _onSetOperationState()
    {
        // The dispatch tip window is always shown, then scaled in only while placing an actor or
        // hero and scaled out otherwise.
        bool _is_show_select_dispatch = _m_eOperationState != null && (_m_eOperationState.State == BattleUIState.PUT_ACTOR || _m_eOperationState.State == BattleUIState.PUT_HERO);
        //调兵
        WCGGGUIWndSelectedDispatchTip.instance.showWnd();
        if (_is_show_select_dispatch)
        {
            WCGGGUIWndSelectedDispatchTip.instance.scaleShow();
        }
        else
        {
            WCGGGUIWndSelectedDispatchTip.instance.scaleHide();
        }
    }

    public abstract void onCameraPosChg();

    public abstract void onCameraViewScaleChg(float _cameraViewScale);

    public abstract void Victory(int _groupId, long _timeline);

    public abstract void Defeat(int _groupId, long _timeline);

    public abstract void Draw(long _timeline);

    public abstract void QuitBattle();

    public abstract void DoPlayerOperation(_AWCGPlayerOperation _operation);

    public abstract void doLocalBattleEnd();

    public abstract void doServerBattleEnd(List<int> _winGroupIds);

    public abstract void onTimeLineError();

    //进入BattleUI状态
    public abstract void onEnterBattleUIState(BattleUIState _battleUIState);

    //退出BattleUI状态
    public abstract void onExitBattleUIState(BattleUIState _battleUIState);

    public abstract void onActorKilled(WCGActorLogic _killer, WCGActorLogic _deader);

    //单位伤害触发
    public abstract void onActorInjuried(WCGActorLogic _caster, WCGActorLogic _instance);

    //技能完成
    public abstract void onActorOperationComplete(WCGActorLogic _caster, WCGActorOperation _operation);
    //技能取消
    public abstract void onActorOperationCancel(WCGActorLogic _caster, WCGActorOperation _operation);

    public abstract void onShowResourceInfo(EWCGResourceTipType _tipType,
        EWCGResouceType _resType,
        Int32 _value,
        float _x, float _y, float _z,
        long _timeline);

    public abstract void showMiniMapNoticeInfo(Vector3 _worldPos, EWCGMiniMapNoticeType _noticeType);

    public abstract void showMiniMapRemarkInfo(Int64 _groupID, Vector3 _worldPos, EWCGMapRemark _remarkType);

    public abstract void showRaceFaceInfo(Int32 _groupId, Int64 _faceId, WCGRaceRefObj _raceRef);

    public abstract void showQuickMessageNotice(Int32 _groupId, Int64 _uId, WCGQuickMessageRefObj _messageRef);

    public abstract void noticePopulationNotEnough();

    public abstract void showSpeciHurtInfo(EWCGSpecialHurtTipType _type, string _showTip, float _x, float _y, float _z);

    // 移除录像操控显示
    public abstract void onRemoveRecOperation(Actor3DRecOpInfo _opInfo);

    public abstract void noticeTextInfo(string _info);

    public abstract void noticeResNotEnough(EWCGResouceType _resType);

    public abstract void noticeBuildingBuildFail(Int64 _buildingActorId);

    public abstract void noticeResNotEnough();

    public abstract _AWCGInput getDefaultInputListener();

    public WCGStageBattleResult StageBattleResult
    {
        get
        {
            return _m_dStageBattleResult;
        }
    }

    public EWCGRoomType stageRoomType
    {
        get
        {
            return _m_eRoomType;
        }
    }

    public float showMaxWidth
    {
        get
        {
            return _m_fShowMaxWidth;
        }
    }

    public float showMaxHeight
    {
        get
        {
            return _m_fShowMaxHeight;
        }
    }

    public float showMinWidth
    {
        get
        {
            return _m_fShowMinWidth;
        }
    }

    public float showMinHeight
    {
        get
        {
            return _m_fShowMinHeight;
        }
    }

    public StageOperation OperationState
    {
        get
        {
            return _m_eOperationState;
        }
    }
    public BattleUIState State
    {
        get
        {
            // NONE when there is no operation state.
            return _m_eOperationState != null ? _m_eOperationState.State : BattleUIState.NONE;
        }
    }
    public WCGBattleMgr BattleMgr
    {
        get
        {
            return _m_sBattleMgr;
        }
    }

    public WCGMapGroupObj mapGroupObj
    {
        get
        {
            return _m_goShowMapGroupObj;
        }
    }
    public Vector3 normalizeForward
    {
        get
        {
            return _m_vMapGroupNormalizeForward;
        }
    }

    public bool IsNeedCheckBattleLogicLegality
    {
        get
        {
            return _m_bCheckBattleLogicLegality;
        }
    }

    public virtual bool isFogDisable
    {
        get
        {
            return _m_bIsFogDisable;
        }
    }

    public bool isForceNoDeepFog
    {
        get
        {
            return _m_bIsForceNoDeepFog;
        }
    }

    public bool CloseBGM
    {
        get
        {
            return _m_bCloseBgm;
        }
    }

    public List<WCGCommonAssetPathInfo> StageLoadPrefabList
    {
        get
        {
            return _m_lStageLoadPrefabList;
        }
    }

    public float totalLoadProcess
    {
        get
        {
            // Weights are 0.3 scene, 0.1 notices and 0.6 subclass load, summing to 1. For example,
            // scene done, notices at 0.5 and the real load at 0.25 give 0.3 + 0.05 + 0.15 = 0.5.
            return _m_fLoadTDSceneProcess * 0.3f + _m_fLoadNoticeProcess * 0.1f + _m_fLoadRealLoadProcess * 0.6f;
        }
    }

    public virtual bool needShowCardLevel
    {
        get
        {
            return WCGGameSetting.instance.showCardLevel;
        }
    }

    /// <summary>
    /// Never assigned in this class, so StageBattleResult returns null until something else sets
    /// it.
    /// </summary>
    protected WCGStageBattleResult _m_dStageBattleResult;

    protected WCGBattleGameObjMgr _m_gmGameObjMgr;

    private float _m_fShowMaxWidth;
    private float _m_fShowMaxHeight;
    private float _m_fShowMinWidth;
    private float _m_fShowMinHeight;

    private static Action ald;

    public abstract void OnApplicationPause(bool paused);
}
