/*
 * Runs a recorded battle as a playback stage. enterReplayStage looks up the dungeon from the room
 * info and builds the stage. It registers one WCGReplayOpponent per non-null room user, with at
 * most one marked as the viewer, and then calls enterStage. Loading goes on in _onTDSCeneLoaded,
 * which preloads the map and then calls _onPreLoadDone; that readies battle data using
 * judgeTeamCanSee, queues the replay scene node and registers initDoneDelegate to mark the stage
 * inited. The fog manager owned here decides which teams the viewer can see.
 */
using UnityEngine;

public class WCGGStageBattleReplay : _AWCGGStageBattle {
    private EWCGReplayType _m_eReplayType;
    /// <summary>
    /// Holds the set of teams whose view the spectator shares. isFogDisable and judgeTeamCanSee
    /// read it, and only the add/removeCanSeeTeam methods below change it.
    /// </summary>
    private LANRARIAAudienceFogMgr _m_fmFogMgr;

    public WCGGStageBattleReplay(WCGDungeonRefObj _dungeonRef, long _battleId, int _battleStageLevel, float _timeScale, EWCGReplayType _replayType, EWCGRoomType _roomType) 
        : base(_dungeonRef, _battleId, _battleStageLevel, _timeScale, _roomType) {
        _m_eReplayType = _replayType;
        _m_fmFogMgr = new LANRARIAAudienceFogMgr();
    }

    /// <summary>
    /// Logs and returns null when the room's dungeon id has no entry in the dungeon table.
    /// Otherwise it returns a stage that has already entered. The preparation window's preload
    /// refresh starts only if that window exists.
    /// </summary>
    public static WCGGStageBattleReplay enterReplayStage(long _battleId, global::ZALSALIO.p002_MatchOp.ZALSALIO_002_010_RetNormalRoomInfo roomInfo, float _timeScale, EWCGReplayType _replayType) {
        WCGDungeonRefObj _tmpDungeonRef = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(roomInfo.getDungeonId());
        if (_tmpDungeonRef == null) {
            UnityEngine.Debug.LogError("Can not find dungeon! dungeon id: " + roomInfo.getDungeonId());
            return null;
        }
        WCGGStageBattleReplay battleStateReplay = new WCGGStageBattleReplay(_tmpDungeonRef, _battleId, roomInfo.getBattleStageLevel(), _timeScale, _replayType, (EWCGRoomType)roomInfo.getRoomType());

        if (WCGGGUIWndBattlePreparation.instance != null) {
            WCGGGUIWndBattlePreparation.instance.startRefreshPreLoadProcess();
        }

        global::ZALSALIO.p002_MatchOp.ZALSALIO_002_010_NormalRoomUserInfo _tmpNormalRoomInfoTmp = null;

        global::ZALSALIO.p002_MatchOp.ZALSALIO_002_010_NormalRoomUserInfo _normalRoomOwnInfo = null;
        // The first pass finds the user whose uid is the local player and skips null entries. It
        // stops at the first match, so if uids repeat, only the earliest entry counts.
        for (int k = 0; k < roomInfo.getUserInfo().Count; k++) {
            _tmpNormalRoomInfoTmp = roomInfo.getUserInfo()[k];
            if (_tmpNormalRoomInfoTmp == null) {
                continue;
            }

            if (WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_tmpNormalRoomInfoTmp.getUid())) {
                _normalRoomOwnInfo = _tmpNormalRoomInfoTmp;
                break;
            }
        }
        
        WCGReplayOpponent _tmpReplayOpponent = null;
        for (int pIdx = 0, pIdxLen = roomInfo.getUserInfo().Count; pIdx < pIdxLen; pIdx++) {
            _tmpNormalRoomInfoTmp = roomInfo.getUserInfo()[pIdx];
            if (_tmpNormalRoomInfoTmp == null) {
                continue;
            }

            // If the local player is not among the users, the user at index 0 becomes the viewer,
            // and if that slot is null no one is marked. Otherwise only the entry that is the same
            // object found above is marked.
            if (_normalRoomOwnInfo == null) {
                _tmpReplayOpponent = new WCGReplayOpponent(battleStateReplay, _tmpNormalRoomInfoTmp, pIdx == 0);
            } else {
                _tmpReplayOpponent = new WCGReplayOpponent(battleStateReplay, _tmpNormalRoomInfoTmp, _tmpNormalRoomInfoTmp == _normalRoomOwnInfo);
            }

            // Every non-null user is registered with the battle info in list order, and enterStage
            // runs only after all of them are in.
            battleStateReplay._m_sBattleMgr.BattleInfo.RegPlayer(_tmpReplayOpponent);
        }

        battleStateReplay.enterStage();
        return battleStateReplay;
    }

    public EWCGReplayType replayType {
        get {
            return _m_eReplayType;
        }
    }

    /// <summary>
    /// The fixed flags below make the replay run offline with no ping, reward or grade display. A
    /// timeline error does not pause it, and it still shows camps, card levels, the result and the
    /// replay button.
    /// </summary>
    public override bool needPauseWhenTimeLineErr {
        get {
            return false;
        }
    }

    public override bool IsReplay {
        get {
            return true;
        }
    }

    public override bool IsDeepFog {
        get {
            return false;
        }
    }

    public override bool IsNetwork {
        get {
            return false;
        }
    }

    public override bool IsTestBattle {
        get {
            return false;
        }
    }

    public override int DelayTime {
        get {
            return 0;
        }
    }

    public override bool NeedCheckActor {
        get {
            return false;
        }
    }

    public override bool NeedShowResult {
        get {
            return true;
        }
    }

    public override bool NeedShowResultGrade {
        get {
            return false;
        }
    }

    public override bool NeedShowCamp {
        get {
            return true;
        }
    }

    public override bool NeedShowResultReward {
        get {
            return false;
        }
    }

    public override bool NeedShowReplayButton {
        get {
            return true;
        }
    }

    public override bool NeedShowPing {
        get {
            return false;
        }
    }

    /// <summary>
    /// Fog is off when either the base stage or the fog manager reports it disabled.
    /// judgeTeamCanSee then treats every team as visible.
    /// </summary>
    public override bool isFogDisable {
        get {
            return base.isFogDisable ||  _m_fmFogMgr.isFogDisable;
        }
    }

    public override bool needShowCardLevel {
        get {
            return true;
        }
    }

    /// <summary>
    /// The end outcomes Defeat, Draw and Victory are passed straight to the battle manager.
    /// </summary>
    public override void Defeat(int _groupId, long _timeline) {
        _m_sBattleMgr.Defeat(_groupId, _timeline);
    }

    public override void Draw(long _timeline) {
        _m_sBattleMgr.Draw(_timeline);
    }

    /// <summary>
    /// Builds a fresh result from every camp object of the battle manager in index order. It
    /// computes the honor team and then opens the replay result view. doServerBattleEnd below does
    /// nothing, so in this class this is where a result gets built.
    /// </summary>
    public override void doLocalBattleEnd() {
        _m_dStageBattleResult = new WCGStageBattleResult();
        for (int i = 0; i < BattleMgr.CamObjCount; i++) {
            _m_dStageBattleResult.addCamp(BattleMgr.getCampById(BattleMgr.getCamObj(i).camp_id));
        }
        _m_dStageBattleResult.calcuHonorTeam();

        WCGSingleton<BattleResultMgr>.instance.ShowResultReplay();
    }

    public override void doServerBattleEnd(System.Collections.Generic.List<int> _winGroupIds) {
    }

    public override void onTimeLineError() {
    }

    /// <summary>
    /// Keeps the minimap view box, the building drag preview and the skill positions in step with
    /// the camera's new focus point.
    /// </summary>
    public override void onCameraPosChg() {
        WCGGGUIWndBattle.instance.SetBattleMiniMapVisualBoxPosV3(WCGCameraController.instance.curFocusPos);
        WCGSingleton<WCGCreateBuilding>.instance.refreshBuildScreenDrag();
        WCGSingleton<WCGUseSkill>.instance.RefreshSkill();
        WCGSingleton<WCGUseHeroSkill>.instance.RefreshSkillPos();
    }

    public override void onEnterBattleUIState(BattleUIState _battleUIState) {
    }

    public override void onExitBattleUIState(BattleUIState _battleUIState) {
    }

    public override void onActorKilled(WCGActorLogic _killer, WCGActorLogic _deader) {
    }

    public override void onActorInjuried(WCGActorLogic _caster, WCGActorLogic _instance) {
    }

    /// <summary>
    /// Sends the caster, the operation and the caster's team, in that order, as the message
    /// payload. onActorOperationCancel uses the same layout.
    /// </summary>
    public override void onActorOperationComplete(WCGActorLogic _caster, WCGActorOperation _operation) {
        WinMsg.SendMsg(WinMsgType.ON_ACTOR_OPERATION_COMPLETE, new object[]{_caster, _operation, _caster.BelongTeam});
    }

    /// <summary>
    /// Only GOLD and ROUGH produce a floating resource tip at the given world position. Other
    /// resource types are dropped.
    /// </summary>
    public override void onShowResourceInfo(EWCGResourceTipType _tipType, EWCGResouceType _type, int _value, float _x, float _y, float _z, long _timeline) {
        Vector3 _tmpPos;
        _tmpPos.x = _x;
        _tmpPos.y = _y;
        _tmpPos.z = _z;

        if (_type == EWCGResouceType.GOLD || _type == EWCGResouceType.ROUGH) {
            WCGGGUIWndBloodNoOp.instance.showResourceInfo(_tipType, _tmpPos, _type, _value, _timeline);
        }
    }

    public override void showSpeciHurtInfo(EWCGSpecialHurtTipType _tipType, string _showTip, float _x, float _y, float _z) {
        Vector3 _tmpPos;
        _tmpPos.x = _x;
        _tmpPos.y = _y;
        _tmpPos.z = _z;

        // With no tip text given, the text is looked up under "#*" followed by the enum name of
        // the tip type, so a type named X looks up "#*X".
        WCGGGUIWndBloodNoOp.instance.showSpecialHurtInfo(_tipType, _tmpPos, _showTip == null ? WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + _tipType) : _showTip);
    }

    /// <summary>
    /// The minimap, face, quick message, player operation and build notices in this block do
    /// nothing in a replay. Only plain text info is shown.
    /// </summary>
    public override void showMiniMapNoticeInfo(Vector3 _worldPos, EWCGMiniMapNoticeType _noticeType) {
    }

    public override void showMiniMapRemarkInfo(long _groupID, Vector3 _worldPos, EWCGMapRemark _remarkType) {
    }

    public override void showRaceFaceInfo(int _groupId, long _faceId, WCGRaceRefObj _raceRef) {
    }

    public override void showQuickMessageNotice(int _groupId, long _uId, WCGQuickMessageRefObj _messageRef) {
    }

    public override void DoPlayerOperation(_AWCGPlayerOperation _operation) {
    }

    public override void noticeBuildingBuildFail(long _buildingActorId) {
    }

    public override void noticeResNotEnough() {
    }

    public override void noticeResNotEnough(EWCGResouceType _resType) {
    }

    public override void noticeTextInfo(string _info) {
        WCGGGUIWndBattleTips.instance.showTextInfo(_info);
    }

    public override void noticePopulationNotEnough() {
    }

    public override void onConfirmBuilding(WCGActorRefObj _buildingRef, WCGActorLevel _buildingLevel) {
    }

    /// <summary>
    /// Each tick refreshes the replay top bar and whichever opponent-team panel, standard or 3V3,
    /// is loaded. It then refreshes the player detail window and the battle top bar's power and
    /// time.
    /// </summary>
    public override void onTick() {
        WCGGGUIWndReplayTopBar.instance.RemainingTimeChgAndRefreshKillNum();
        if (WCGGGUIWndReplayOpponentTeam.instance.isLoaded) {
            WCGGGUIWndReplayOpponentTeam.instance.refreshOnTick();
        }

        if (WCGGGUIWndReplayOpponentTeam3V3.instance.isLoaded) {
            WCGGGUIWndReplayOpponentTeam3V3.instance.refreshOnTick();
        }

        WCGGGUIWndBattlePlayerDetail.instance.refreshWnd();

        WCGGGUIWndBattleTopBar.instance.updateSystemPowerAndTime();
    }


    protected override void _onTimerCheck() {
    }

    /// <summary>
    /// Unlocks input and resets the face camera at once. Leaving the battle UI stage is deferred to
    /// a queued mono task instead of running inside this call.
    /// </summary>
    public override void QuitBattle() {
        WCGSingleton<WCGNewInputListener>.instance.unlockInput();

        FaceCameraMgr.instance.reset();
        GarvaFen.ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(() => {
            WCGSingleton<WCGGUIQueueMgr>.instance.quitStage(EWCGUIQueueStageType.BATTLE, true);
        }));
    }

    public override void Victory(int _groupId, long _timeline) {
        _m_sBattleMgr.Victory(_groupId, _timeline);
    }

    /// <summary>
    /// Calls enterSeePoint(x, y, false) for every cell of the width by length grid, so a 64 by 64
    /// map makes 4096 calls. This happens before the replay UI is set up.
    /// </summary>
    protected override void _onBeginBattle() {
        for (int k = 0; k < BattleMgr.Map.mapWidth; k++) {
            for (int j = 0; j < BattleMgr.Map.mapLength; j++) {
                BattleMgr.Map.enterSeePoint(k, j, false);
            }
        }

        // Sets up the replay operation manager, refreshes whichever panels are loaded and clears
        // recorded player operations. The normal operation state is set last.
        WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.init();
        if (WCGGGUIWndReplayOpponentTeam.instance.isLoaded) {
            WCGGGUIWndReplayOpponentTeam.instance.refreshWnd();
        }

        if (WCGGGUIWndReplayOpponentTeam3V3.instance.isLoaded) {
            WCGGGUIWndReplayOpponentTeam3V3.instance.refreshWnd();
        }

        WCGGGUIWndReplayTopBar.instance.refreshWnd();

        WCGBattlePlayerOperationRecordMgr.instance.clear();

        WCGGGUIWndAudienceCampInfo.instance.refreshWnd();

        SetOperationState(new NormalStageOp());
    }

    protected override void _afterBeginBattle() {
    }

    protected override void _onClearBattleRes() {

    }

    /// <summary>
    /// Preload progress is reported through the given delegate, and _onPreLoadDone runs when the
    /// map preload finishes.
    /// </summary>
    protected override void _onTDSCeneLoaded(System.Action<float> _processDelegate) {
        _m_sBattleMgr.PreloadMgr.PreloadMap(_processDelegate, _onPreLoadDone);
    }

    /// <summary>
    /// Because readyBattleData gets judgeTeamCanSee, visibility during setup comes from the fog
    /// manager. Both blood windows are scaled by the camera's inverse proportion before the replay
    /// scene node is queued. initDoneDelegate is registered to run when that scene initialises.
    /// </summary>
    protected void _onPreLoadDone() {
        readyBattleData(judgeTeamCanSee);

        WCGGGUIWndBlood.instance.scaleCreateBuildingOpWnd(WCGCameraController.instance.inverseProportion);
        WCGGGUIWndBloodNoOp.instance.scaleWnd(WCGCameraController.instance.inverseProportion);

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUISceneQueueReplayNode());

        _ATWCGBasicUIScene<WCGGUISceneReplay>.instance.regInitDelegate(initDoneDelegate);
    }

    /// <summary>
    /// Marks the stage inited before refreshing the scene info, then leaves the battle preparation
    /// scene if it is still entered.
    /// </summary>
    public void initDoneDelegate() {

        setStageInited();
        _ATWCGBasicUIScene<WCGGUISceneReplay>.instance.refreshSceneInfo();

        if (WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.isEntered) {
            WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.quitScene();
        }
    }

    public override void onRemoveRecOperation(Actor3DRecOpInfo _opInfo) {
    }

    public override void onActorOperationCancel(WCGActorLogic _caster, WCGActorOperation _operation) {
        WinMsg.SendMsg(WinMsgType.ON_ACTOR_OPERATION_CANCEL, new object[]{_caster, _operation, _caster.BelongTeam});
    }

    /// <summary>
    /// Refreshes the replay scene info only after the base class has set up the battle units.
    /// </summary>
    public override void initBattleUnit() {
        base.initBattleUnit();
        _ATWCGBasicUIScene<WCGGUISceneReplay>.instance.refreshSceneInfo();
    }

    public override void onCameraViewScaleChg(float _cameraViewScale) {
    }

    /// <summary>
    /// Each call returns a new listener instance.
    /// </summary>
    public override _AWCGInput getDefaultInputListener() {
        return new LANRARIABattleInputListener();
    }

    /// <summary>
    /// Each change to the visible team set also flags the battle manager to reset its view.
    /// </summary>
    public void addCanSeeTeam(WCGBattleTeam _team) {
        _m_fmFogMgr.addCanSeeTeam(_team);
        BattleMgr.setNeedResetView();
    }
    public void addCanSeeTeam(System.Collections.Generic.List<WCGBattleTeam> _team) {
        _m_fmFogMgr.addCanSeeTeam(_team);
        BattleMgr.setNeedResetView();
    }
    public void removeCanSeeTeam(WCGBattleTeam _team) {
        _m_fmFogMgr.removeCanSeeTeam(_team);
        BattleMgr.setNeedResetView();
    }
    public void removeCanSeeTeam(System.Collections.Generic.List<WCGBattleTeam> _team) {
        _m_fmFogMgr.removeCanSeeTeam(_team);
        BattleMgr.setNeedResetView();
    }
    /// <summary>
    /// Returns true for any team while fog is disabled; otherwise the fog manager decides.
    /// </summary>
    public override bool judgeTeamCanSee(WCGBattleTeam _team) {
        if (isFogDisable) {
            return true;
        }
        return _m_fmFogMgr.canSeeTeam(_team);
    }
    public override void OnApplicationPause(bool paused) {
    }
    protected override void _onShowTimerCheck() {
    }
}
