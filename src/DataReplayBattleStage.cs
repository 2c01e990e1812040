/*
 * Plays a recorded battle back offline. enterReplayStage looks up the dungeon from the room info,
 * builds the stage and registers one replay opponent per room user. It then initialises battle
 * data and pushes the recorded operations through the replay dispatcher before returning. The
 * property overrides mark the stage as a replay that is neither networked nor a test battle, has
 * no delay, and shows the result, camp and replay button. Defeat, Draw and Victory go straight to
 * the battle manager, and QuitBattle runs through the loading-mist scene. The other hooks are
 * empty, so live-battle notices, camera reactions and player operations do nothing here.
 */
using System;
using Random = UnityEngine.Random;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class DataReplayBattleStage : _AWCGGStageBattle
{
    /// <summary>
    /// Passes every argument unchanged to the base stage, so the playback time scale comes from the
    /// caller rather than being fixed.
    /// </summary>
    public DataReplayBattleStage(WCGDungeonRefObj _dungeonRef, long _battleId, int _battleStageLevel, float _timeScale, EWCGRoomType _roomType)
		: base(_dungeonRef, _battleId, _battleStageLevel, _timeScale, _roomType)
    {
    }

    /// <summary>
    /// Logs and returns null when the room's dungeon id has no reference, so callers must handle a
    /// null stage. Otherwise the returned stage already has its players registered and the recorded
    /// operations dispatched.
    /// </summary>
    public static DataReplayBattleStage enterReplayStage(long _battleId, ZALSALIO.p002_MatchOp.ZALSALIO_002_010_RetNormalRoomInfo roomInfo, WCGBattleRecorder _battleRecorder, float _timeScale)
    {
        WCGDungeonRefObj dungeonRef = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(roomInfo.getDungeonId());
        if (dungeonRef == null)
        {
            Debug.LogError("Can not find dungeon! dungeon id: " + roomInfo.getDungeonId());
            return null;
        }
        DataReplayBattleStage battle = new DataReplayBattleStage(dungeonRef, _battleId, roomInfo.getBattleStageLevel(), _timeScale, (EWCGRoomType)roomInfo.getRoomType());
        // The first pass finds the local player's entry, skipping null entries and stopping at the
        // first uid that the player manager reports as self.
        ZALSALIO.p002_MatchOp.ZALSALIO_002_010_NormalRoomUserInfo userinfo = null;
        ZALSALIO.p002_MatchOp.ZALSALIO_002_010_NormalRoomUserInfo myUserInfo = null;
        for (int i = 0; i < roomInfo.getUserInfo().Count; i++)
        {
            userinfo = roomInfo.getUserInfo()[i];
            if (userinfo == null)
                continue;
            if (WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(userinfo.getUid()))
            {
                myUserInfo = userinfo;
                break;
            }
        }
        WCGReplayOpponent newOpponent = null;
        for (int i = 0; i < roomInfo.getUserInfo().Count; i++)
        {
            userinfo = roomInfo.getUserInfo()[i];
            if (userinfo == null)
                continue;
            // The third argument is true only for the local player's entry. If the local player is
            // not in the room, it is true for list index 0 instead. For example, with entries
            // [null, A, B] and no local player, no opponent gets true.
            if (myUserInfo == null)
                newOpponent = new WCGReplayOpponent(battle, userinfo, i == 0);
            else
                newOpponent = new WCGReplayOpponent(battle, userinfo, userinfo == myUserInfo);
            // Opponents are registered in room-list order, with null entries skipped.
            battle._m_sBattleMgr.BattleInfo.RegPlayer(newOpponent);
        }

        // This runs only after every opponent is registered, and its predicate accepts every team.
        battle.BattleMgr.initBattleData(true, true, _team => true);

        // The loop starts at index 1, so the first recorded operation is never dispatched here.
        // The rest go to the dispatcher in recorded order, synchronously, before the stage is
        // returned.
        for (int i = 1; i < _battleRecorder.getOpts().Count; i++)
        {
            WCGSingleton<WCGReplayDispather>.instance.DealProtocol(WCGGSClientListener.instance, _battleRecorder.getOpts()[i]);
        }

        return battle;
    }

    /// <summary>
    /// Returns false, and onTimeLineError is empty, so a timeline error triggers nothing in this
    /// stage.
    /// </summary>
    public override bool needPauseWhenTimeLineErr
    {
        get
        {
            return false;
        }
    }
    public override bool IsReplay
    {
        get
        {
            return true;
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
            return false;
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
            return false;
        }
    }
    public override bool NeedShowResult
    {
        get
        {
            return true;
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
            return true;
        }
    }
    public override bool NeedShowPing
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Defeat, Draw and Victory pass the group and timeline straight to the battle manager with no
    /// extra UI work.
    /// </summary>
    public override void Defeat(int _groupId, long _timeline)
    {
        _m_sBattleMgr.Defeat(_groupId, _timeline);
    }
    public override void Draw(long _timeline)
    {
        _m_sBattleMgr.Draw(_timeline);
    }
    /// <summary>
    /// Battle-end, camera, actor, notice and player-operation callbacks from here on are left empty
    /// during playback.
    /// </summary>
    public override void doLocalBattleEnd()
    {
    }

    public override void doServerBattleEnd(List<int> _winGroupIds)
    {

    }
    public override void onTimeLineError()
    {

    }
    public override void onCameraPosChg()
    {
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
    }
    public override void onShowResourceInfo(EWCGResourceTipType _tipType, EWCGResouceType _type, int _value, float _x, float _y, float _z, long _timeline)
    {
    }

    public override void showSpeciHurtInfo(EWCGSpecialHurtTipType _tipType, string _showTip, float _x, float _y, float _z)
    {
    }
    public override void showMiniMapNoticeInfo(Vector3 _worldPos, EWCGMiniMapNoticeType _noticeType)
    {
    }
    public override void showMiniMapRemarkInfo(long _groupID, Vector3 _worldPos, EWCGMapRemark _remarkType)
    {
    }
    public override void showRaceFaceInfo(int _groupId, long _faceId, WCGRaceRefObj _raceRef)
    {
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
    }
    public override void noticePopulationNotEnough()
    {
    }
    public override void onConfirmBuilding(WCGActorRefObj _buildingRef, WCGActorLevel _buildingLevel)
    {
    }

    public override void onTick()
    {
    }

    protected override void _onTimerCheck()
    {
    }

    /// <summary>
    /// Enters the loading-mist scene first, and does the teardown only in its init delegate. That
    /// delegate unlocks input, quits the battle UI queue stage, and then queues the mist's
    /// quitScene as a frame-delay task created with 3.
    /// </summary>
    public override void QuitBattle()
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.enterScene();
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.regInitDelegate(new System.Action(delegate
        {
            WCGSingleton<WCGNewInputListener>.instance.unlockInput();
            WCGSingleton<WCGGUIQueueMgr>.instance.quitStage(EWCGUIQueueStageType.BATTLE, true);
            ALMonoTaskMgr.instance.addNextFrameTask(ALFrameDelayActionMonoTask.createCommonActionTask(3, new System.Action(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.quitScene)));
        }));
    }
    public override void Victory(int _groupId, long _timeline)
    {
        _m_sBattleMgr.Victory(_groupId, _timeline);
    }
    protected override void _onBeginBattle()
    {
    }
    protected override void _afterBeginBattle()
    {

    }

    protected override void _onClearBattleRes()
    {

    }

    protected override void _onTDSCeneLoaded(Action<float> _processDelegate)
    {
    }

    protected void _onPreLoadDone()
    {
    }

    /// <summary>
    /// Returns false for a null actor. Otherwise it defers to _judgeCanSee, which returns false for
    /// every team, so the result is false in all cases.
    /// </summary>
    protected bool _judgeActorNeedRefreshView(WCGActorLogic _actor)
    {
        if (_actor == null)
            return false;
        return _judgeCanSee(_actor.RelationTeam);
    }
    protected bool _judgeCanSee(WCGBattleTeam _team)
    {
        return false;
    }

    public override void onRemoveRecOperation(Actor3DRecOpInfo _opInfo)
    {
    }
    public override void onActorOperationCancel(WCGActorLogic _caster, WCGActorOperation _operation)
    {
    }

    public override void onCameraViewScaleChg(float _cameraViewScale)
    {
    }

    /// <summary>
    /// Returns null, so this stage supplies no default input listener.
    /// </summary>
    public override _AWCGInput getDefaultInputListener()
    {
        return null;
    }
    public override void OnApplicationPause(bool paused)
    {
    }

    protected override void _onShowTimerCheck()
    {
    }
}
