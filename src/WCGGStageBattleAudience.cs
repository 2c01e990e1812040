/*
 * Drives a live battle watched as a spectator. enterReplayStage builds the stage from room info,
 * registers every room user as a replay opponent and enters the stage. After the scene loads, the
 * preload manager maps the level, and _onPreLoadDone readies battle data filtered by
 * judgeTeamCanSee and brings up the audience UI scene. Battle state arrives through
 * beginBattleByCache or reSyncBattleByCache, which start the battle thread and run _onBeginBattle
 * to reveal the map and refresh the spectator windows. Team visibility lives in the audience fog
 * manager: the add/remove methods change it and mark the view for reset, and isFogDisable
 * overrides it entirely.
 */
using GarvaFen;
using System.Collections.Generic;
using UnityEngine;

public class WCGGStageBattleAudience : WCGGStageBattleFight
{
    /// <summary>
    /// Creates the audience fog manager that isFogDisable, judgeTeamCanSee and the add/remove
    /// methods read. The field is assigned only here.
    /// </summary>
    public WCGGStageBattleAudience(WCGDungeonRefObj _dungeonRef, long _battleId, int _battleStageLevel, EWCGRoomType _roomType)
        : base(_dungeonRef, _battleId, _battleStageLevel, _roomType)
    {
        _m_fmFogMgr = new LANRARIAAudienceFogMgr();
    }

    /// <summary>
    /// Logs and returns null when the dungeon id has no reference. The stage gets battle id 0, and
    /// no time scale is passed because the fight base fixes it at 1.
    /// </summary>
    public static WCGGStageBattleAudience enterReplayStage(ZALSALIO.p002_MatchOp.ZALSALIO_002_010_RetNormalRoomInfo roomInfo)
    {
        WCGDungeonRefObj dungeonRef = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(roomInfo.getDungeonId());
        if (dungeonRef == null)
        {
            Debug.LogError("Can not find dungeon! dungeon id: " + roomInfo.getDungeonId());
            return null;
        }
        WCGGStageBattleAudience battleStage = new WCGGStageBattleAudience(dungeonRef, 0, roomInfo.getBattleStageLevel(), (EWCGRoomType)roomInfo.getRoomType());
        ZALSALIO.p002_MatchOp.ZALSALIO_002_010_NormalRoomUserInfo userinfo = null;
        // Starts the preparation window's preload progress refresh only when that window instance
        // exists.
        if (WCGGGUIWndBattlePreparation.instance != null)
            WCGGGUIWndBattlePreparation.instance.startRefreshPreLoadProcess();

        WCGReplayOpponent newOpponent = null;
        for (int i = 0; i < roomInfo.getUserInfo().Count; i++)
        {
            userinfo = roomInfo.getUserInfo()[i];
            if (userinfo == null)
                continue;
            // Unlike the offline replay, there is no local-player lookup. The flag is true only
            // for list index 0, so if that entry is null, no opponent is flagged.
            newOpponent = new WCGReplayOpponent(battleStage, userinfo, i == 0);
            battleStage._m_sBattleMgr.BattleInfo.RegPlayer(newOpponent);
        }
        // enterStage runs only after every non-null user has been registered.
        battleStage.enterStage();
        return battleStage;
    }

    /// <summary>
    /// A spectated battle reports itself as networked and not a replay. It hides the result screen
    /// and replay button but shows ping and card levels.
    /// </summary>
    public override bool IsReplay
    {
        get
        {
            return false;
        }
    }
    public override bool IsDeepFog
    {
        get
        {
            return false;
        }
    }
    public override bool IsNetwork
    {
        get
        {
            return true;
        }
    }
    public override bool IsTestBattle
    {
        get
        {
            return false;
        }
    }
    public override int DelayTime
    {
        get
        {
            return 0;
        }

    }
    public override bool NeedCheckActor
    {
        get
        {
            return true;
        }
    }
    public override bool NeedShowResult
    {
        get
        {
            return false;
        }
    }

    public override bool NeedShowResultGrade
    {
        get
        {
            return false;
        }
    }
    public override bool NeedShowCamp
    {
        get
        {
            return true;
        }
    }
    public override bool NeedShowResultReward
    {
        get
        {
            return false;
        }
    }
    public override bool NeedShowReplayButton
    {
        get
        {
            return false;
        }
    }
    public override bool NeedShowPing
    {
        get
        {
            return true;
        }
    }
    public override bool isFogDisable
    {
        get
        {
            // Fog counts as disabled when either the base stage or the audience fog manager says
            // so; only when both say no is fog applied.
            return base.isFogDisable || _m_fmFogMgr.isFogDisable;
        }
    }

    public override bool needShowCardLevel
    {
        get
        {
            return true;
        }
    }

    public override void Defeat(int _groupId, long _timeline)
    {
        _m_sBattleMgr.Defeat(_groupId, _timeline);
    }
    public override void Draw(long _timeline)
    {
        _m_sBattleMgr.Draw(_timeline);
    }
    /// <summary>
    /// Keeps overlays in step with the camera. The minimap view box moves to the camera's focus
    /// point, and the build-drag, skill and hero-skill positions are recomputed.
    /// </summary>
    public override void onCameraPosChg()
    {
        WCGGGUIWndBattle.instance.SetBattleMiniMapVisualBoxPosV3(WCGCameraController.instance.curFocusPos);
        WCGSingleton<WCGCreateBuilding>.instance.refreshBuildScreenDrag();
        WCGSingleton<WCGUseSkill>.instance.RefreshSkill();
        WCGSingleton<WCGUseHeroSkill>.instance.RefreshSkillPos();
    }
    public override void onEnterBattleUIState(BattleUIState _battleUIState)
    {
    }
    public override void onExitBattleUIState(BattleUIState _battleUIState)
    {
    }
    public override void onActorKilled(WCGActorLogic _killer, WCGActorLogic _deader)
    {
    }
    public override void onActorInjuried(WCGActorLogic _caster, WCGActorLogic _instance)
    {
    }

    public override void onActorOperationComplete(WCGActorLogic _caster, WCGActorOperation _operation)
    {
        // Reads _caster.BelongTeam, so _caster must be non-null. The caster, operation and team
        // are broadcast as an operation-complete message.
        WinMsg.SendMsg(WinMsgType.ON_ACTOR_OPERATION_COMPLETE, _caster, _operation, _caster.BelongTeam);
    }

    public override void onShowResourceInfo(EWCGResourceTipType _tipType, EWCGResouceType _type, int _value, float _x, float _y, float _z, long _timeline)
    {
        Vector3 _showPos = new Vector3(_x, _y, _z);
        // Only GOLD and ROUGH tips are shown; every other resource type is dropped without output.
        if (_type == EWCGResouceType.GOLD || _type == EWCGResouceType.ROUGH)
            WCGGGUIWndBloodNoOp.instance.showResourceInfo(_tipType, _showPos, _type, _value, _timeline);
    }

    public override void showMiniMapNoticeInfo(Vector3 _worldPos, EWCGMiniMapNoticeType _noticeType)
    {
    }
    public override void showMiniMapRemarkInfo(long _groupID, Vector3 _worldPos, EWCGMapRemark _remarkType)
    {
    }

    public override void showRaceFaceInfo(int _groupId, long _faceId, WCGRaceRefObj _raceRef)
    {
        // The race face is shown only while the game setting that disables received faces is off.
        if (!WCGGameSetting.instance.disableFaceReceived)
            WCGSingleton<WCGGGUIAddSceneBattleRaceFace>.instance.showAddFaceObj(_groupId, _faceId, _raceRef);
    }
    public override void showQuickMessageNotice(int _groupId, long _uId, WCGQuickMessageRefObj _messageRef)
    {
    }
    public override void DoPlayerOperation(_AWCGPlayerOperation _operation)
    {
    }
    public override void noticeBuildingBuildFail(long _buildingActorId)
    {
    }
    public override void noticeResNotEnough()
    {
    }
    public override void noticeResNotEnough(EWCGResouceType _resType)
    {
    }
    public override void noticeTextInfo(string _info)
    {
        // The only notice forwarded to the UI here; the build, resource and population notices
        // stay empty.
        WCGGGUIWndBattleTips.instance.showTextInfo(_info);
    }
    public override void noticePopulationNotEnough()
    {
    }
    public override void onConfirmBuilding(WCGActorRefObj _buildingRef, WCGActorLevel _buildingLevel)
    {
    }

    public override void onTick()
    {
        // On each tick, refreshes the top bar's time and kill count. Each opponent-team window
        // (normal or 3v3) refreshes only if it is loaded, and the player detail and system
        // power/time display are then updated.
        WCGGGUIWndReplayTopBar.instance.RemainingTimeChgAndRefreshKillNum();
        if (WCGGGUIWndReplayOpponentTeam.instance.isLoaded)
            WCGGGUIWndReplayOpponentTeam.instance.refreshOnTick();
        if (WCGGGUIWndReplayOpponentTeam3V3.instance.isLoaded)
            WCGGGUIWndReplayOpponentTeam3V3.instance.refreshOnTick();
        WCGGGUIWndBattlePlayerDetail.instance.refreshWnd();
        WCGGGUIWndBattleTopBar.instance.updateSystemPowerAndTime();
    }

    protected override void _onTimerCheck()
    {
    }

    public override void QuitBattle()
    {
        // Enters the loading mist first. Its init delegate resets the face camera and unlocks
        // input, then queues a mono task. That task returns the UI queue from the battle stage to
        // the previous stage and schedules the mist's quitScene as a frame-delay task created with
        // 3.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.enterScene();
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.regInitDelegate(new System.Action(delegate
        {
            FaceCameraMgr.instance.reset();
            WCGSingleton<WCGNewInputListener>.instance.unlockInput();
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(delegate
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.quitaStageToLastStageDefualt(EWCGUIQueueStageType.BATTLE, true);
                ALMonoTaskMgr.instance.addNextFrameTask(ALFrameDelayActionMonoTask.createCommonActionTask(3, new System.Action(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.quitScene)));
            }));
        }));
    }
    public override void Victory(int _groupId, long _timeline)
    {
        _m_sBattleMgr.Victory(_groupId, _timeline);
    }
    protected override void _onBeginBattle()
    {
        // Calls enterSeePoint with false for every pair of index below mapWidth and index below
        // mapLength. For example, a 4 by 3 map makes 12 calls.
        for (int groupIndex = 0; groupIndex < BattleMgr.Map.mapWidth; ++groupIndex)
        {
            for (int i = 0; i < BattleMgr.Map.mapLength; ++i)
                BattleMgr.Map.enterSeePoint(groupIndex, i, false);
        }
        // After the map pass, the replay operation manager is initialised and the opponent-team
        // windows (only if loaded), camp info and top bar are refreshed.
        WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.init();
        if (WCGGGUIWndReplayOpponentTeam.instance.isLoaded)
            WCGGGUIWndReplayOpponentTeam.instance.refreshWnd();
        if (WCGGGUIWndReplayOpponentTeam3V3.instance.isLoaded)
            WCGGGUIWndReplayOpponentTeam3V3.instance.refreshWnd();
        WCGGGUIWndAudienceCampInfo.instance.refreshWnd();
        WCGGGUIWndReplayTopBar.instance.refreshWnd();
        // The operation record is cleared before the stage switches to the normal operation state.
        WCGBattlePlayerOperationRecordMgr.instance.clear();
        SetOperationState(new NormalStageOp());
    }
    protected override void _afterBeginBattle()
    {
    }

    protected override void _onClearBattleRes()
    {
    }

    protected override void _onTDSCeneLoaded(System.Action<float> _processDelegate)
    {
        // Same as the fight base: the preload manager reports progress through the delegate and
        // calls _onPreLoadDone when done.
        _m_sBattleMgr.PreloadMgr.PreloadMap(_processDelegate, new System.Action(_onPreLoadDone));
    }

    public override void _onPreLoadDone()
    {
        // Battle data is readied with judgeTeamCanSee as the visibility test. The race-face scene
        // is entered and the audience node is added to the UI queue before the scene's init
        // delegates are registered.
        readyBattleData(judgeTeamCanSee);
        WCGSingleton<WCGGGUIAddSceneBattleRaceFace>.instance.enterScene();
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUISceneQueueAudienceNode());
        _ATWCGBasicUIScene<WCGGUISceneAudience>.instance.regInitDelegate(delegate
        {
            WCGGGUIWndBlood.instance.scaleCreateBuildingOpWnd(WCGCameraController.instance.inverseProportion);
            WCGGGUIWndBloodNoOp.instance.scaleWnd(WCGCameraController.instance.inverseProportion);
        });
        // Registers setStageInited after the window-scaling delegate and before the scene-info
        // refresh.
        _ATWCGBasicUIScene<WCGGUISceneAudience>.instance.regInitDelegate(setStageInited);
        // The method group binds the WCGGUISceneAudience instance at registration, not when the
        // delegate runs.
        _ATWCGBasicUIScene<WCGGUISceneAudience>.instance.regInitDelegate(WCGGUISceneAudience.instance.refreshSceneInfo);
    }

    public override void onRemoveRecOperation(Actor3DRecOpInfo _opInfo)
    {
    }
    public override void onActorOperationCancel(WCGActorLogic _caster, WCGActorOperation _operation)
    {
        WinMsg.SendMsg(WinMsgType.ON_ACTOR_OPERATION_CANCEL, _caster, _operation, _caster.BelongTeam);
    }

    public override void initBattleUnit()
    {
        // Base initialisation runs first, so the scene info refresh sees the initialised units.
        base.initBattleUnit();
        _ATWCGBasicUIScene<WCGGUISceneAudience>.instance.refreshSceneInfo();
    }

    public override void onCameraViewScaleChg(float _cameraViewScale)
    {
    }

    public override void reSyncBattleByCache(ZALSALIO.p010_BattleOp.ZALSALIO_010_002_CurBattleInfo _msg)
    {
        // Builds battle state from the message using the current fog setting, then starts the
        // battle thread. Only after that does _onBeginBattle reveal the map and refresh the
        // windows. beginBattleByCache below runs the same steps in the same order.
        _m_sBattleMgr.beginFromBattleInfo(_msg, isFogDisable);
        _m_sBattleMgr.startBattleThread();
        _onBeginBattle();
        _ATWCGBasicUIScene<WCGGUISceneAudience>.instance.refreshSceneInfo();
    }

    public override void beginBattleByCache(ZALSALIO.p010_BattleOp.ZALSALIO_010_002_CurBattleInfo _msg)
    {
        _m_sBattleMgr.beginFromBattleInfo(_msg, isFogDisable);
        _m_sBattleMgr.startBattleThread();
        _onBeginBattle();
        _ATWCGBasicUIScene<WCGGUISceneAudience>.instance.refreshSceneInfo();
    }

    public override _AWCGInput getDefaultInputListener()
    {
        // Returns a new listener object on every call.
        return new LANRARIABattleInputListener();
    }
    public override bool judgeTeamCanSee(WCGBattleTeam _team)
    {
        // A disabled fog makes every team visible; otherwise the fog manager decides.
        if (isFogDisable) return true;
        return _m_fmFogMgr.canSeeTeam(_team);
    }

    public void addCanSeeTeam(WCGBattleTeam _team)
    {
        // Each add or remove overload changes the fog manager's team set and then calls
        // setNeedResetView, so the battle view is reset to match the new visibility.
        _m_fmFogMgr.addCanSeeTeam(_team);
        BattleMgr.setNeedResetView();
    }
    public void addCanSeeTeam(List<WCGBattleTeam> _team)
    {
        _m_fmFogMgr.addCanSeeTeam(_team);
        BattleMgr.setNeedResetView();
    }
    public void removeCanSeeTeam(WCGBattleTeam _team)
    {
        _m_fmFogMgr.removeCanSeeTeam(_team);
        BattleMgr.setNeedResetView();
    }
    public void removeCanSeeTeam(List<WCGBattleTeam> _team)
    {
        _m_fmFogMgr.removeCanSeeTeam(_team);
        BattleMgr.setNeedResetView();
    }
    public override void OnApplicationPause(bool paused)
    {
    }
    protected override void _onShowTimerCheck()
    {
    }
    /// <summary>
    /// Spectator visibility state; it is created in the constructor and never replaced.
    /// </summary>
    private LANRARIAAudienceFogMgr _m_fmFogMgr;
}
