/*
 * Runs a test battle in which one account controls two sides. `enterBattleStage` loads the
 * dungeon, builds the stage, registers two `WCGTestOpponent`s, then calls `enterStage`. On scene
 * load, the map and every race are preloaded, and a step counter calls `_onPreLoadDone` once all
 * of them finish. That method begins the battle, pauses it at once, sets the city level of every
 * map player group to 3, and enters the test battle UI scene. Victory, defeat and draw all queue
 * `QuitBattle`; most other hooks do nothing.
 */
using System;
using System.Collections.Generic;
using Common;
using GarvaFen;
using UnityEngine;
using System.Security.Cryptography;


public class WCGGStageBattleTest : _AWCGGStageBattle {

    public static WCGGStageBattleTest enterBattleStage(long _dungeonId)
	{
		// Returns null and logs an error if the dungeon id is unknown.
		WCGDungeonRefObj _dungeonRef = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(_dungeonId);
		if (_dungeonRef == null) {
			Debug.LogError("Can not find dungeon! dungeon id:" + _dungeonId);
			return null;
		}
		
		// The constructor is protected, so outside a subclass the stage can only be built through
		// this factory.
		WCGGStageBattleTest _stage = new WCGGStageBattleTest(_dungeonRef, _dungeonRef.time_scale);

		// Two players are registered: the account UID with third argument 1, and UID + 1 with
		// third argument 2, so their uids never match.
		_AWCGOpponent _firstOP = new WCGTestOpponent(_stage, WCGSingleton<LANRARIAAccountMgr>.instance.UID, 1);
		_stage._m_sBattleMgr.BattleInfo.RegPlayer(_firstOP);

		_AWCGOpponent _secondOP = new WCGTestOpponent(_stage, WCGSingleton<LANRARIAAccountMgr>.instance.UID + 1, 2);
		_stage._m_sBattleMgr.BattleInfo.RegPlayer(_secondOP);

		// `enterStage` runs only after both players are registered.
		_stage.enterStage();
		return _stage;
	}

    /// <summary>
    /// The battle level and time scale both come from the dungeon record.
    /// </summary>
    protected WCGGStageBattleTest(WCGDungeonRefObj _dungeonRef, float _timeScale)
        : base(_dungeonRef, 0, _dungeonRef.dungeon_battle_level, _timeScale, EWCGRoomType.TEST)
	{

	}

	#region IStage  interface
	/// <summary>
	/// `IsTestBattle` is true, the camp is shown, and there is no reward display.
	/// </summary>
	public override bool needPauseWhenTimeLineErr { get { return false; } }
	public override bool IsReplay { get { return false; } }
	public override bool IsDeepFog { get { return false; } }
	public override bool IsNetwork { get { return false; } }
	public override bool IsTestBattle { get { return true; } }
	public override int DelayTime { get { return 0; } }
	public override bool NeedCheckActor { get { return false; } }
	public override bool NeedShowResult { get { return true; } }
	public override bool NeedShowResultGrade { get { return false; } }
	public override bool NeedShowCamp { get { return true; } }
	public override bool NeedShowResultReward { get { return false; } }
	public override bool NeedShowReplayButton { get { return true; } }
	public override bool NeedShowPing { get { return false; } }

	public override void onTick() {
        WCGGGUIWndBloodNoOp.instance.refreshWnd();
	}

	protected override void _onTimerCheck() {
		// do nothing
	}

    public override void onConfirmBuilding(WCGActorRefObj _buildingRef, WCGActorLevel _buildingLevel) {
        // do nothing
    }

	/// <summary>
	/// Resets the step counter, then sets the total to 1 for the map plus one step per race; with 4
	/// races, 5 completions are needed. Every preload callback adds one done step, and the all-done
	/// delegate is registered before any preload starts.
	/// </summary>
	protected override void _onTDSCeneLoaded(Action<float> _processDelegate) {
        FaceCameraMgr.instance.setRotation(WCGCameraController.instance.cameraRotation);

        m_StepCounter.resetStepInfo();
        m_StepCounter.chgTotalStepCount(1);
        m_StepCounter.chgTotalStepCount(WCGSingleton<WCGRefCoreMgr>.instance.raceList.Count);
        m_StepCounter.regAllDoneDelegate(_onPreLoadDone);
        _m_sBattleMgr.PreloadMgr.PreloadMap(_processDelegate, m_StepCounter.addDoneStepCount);

        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.raceList.Count; ++i)
        {
            _m_sBattleMgr.PreloadMgr.PreloadRace(WCGSingleton<WCGRefCoreMgr>.instance.raceList[i], m_StepCounter.addDoneStepCount);
        }
	}

	/// <summary>
	/// Calls `enterSeePoint` for every cell of the map, width by length, before the test operation
	/// manager is initialised and the test operation state is set.
	/// </summary>
	protected override void _onBeginBattle() {
		// mark see point

		for (int _x = 0; _x < BattleMgr.Map.mapWidth; _x ++) {
			for (int _z = 0; _z < BattleMgr.Map.mapLength; _z ++) {
				BattleMgr.Map.enterSeePoint(_x, _z, false);
			}
		}

		// init test battle handle
		WCGSingleton<WCGTestBattleOpMgr>.instance.Init();

		// set local operation
		SetOperationState(new TestStageOp());
	}

	protected override void _afterBeginBattle() {
		// do nothing
	}

	protected override void _onClearBattleRes() {
		// do nothing
	}

	//处理资源加载结束事件
	protected void _onPreLoadDone() {
		// Same start-up order as the single stage: battle data, then units, then begin. After
		// that, the manager is paused so nothing runs until the test UI acts, and every player
		// group's city level is set to 3.
		readyBattleData(_judgeCanSee);
		initBattleUnit();
		beginBattle(1000L);

		_m_sBattleMgr.Pause();
        // 测试战斗初始创建
        for (int _i = 0; _i < _m_sBattleMgr.MapRef.player_group_list.Count; _i++)
        {
            _m_sBattleMgr.GetTeam(_m_sBattleMgr.MapRef.player_group_list[_i]).SetCityLevel(3);
        }

        // Entering the test UI scene and registering `setStageInited` as its init delegate is what
        // marks the stage as initialised.
        _ATWCGBasicUIScene<WCGGUISceneTestBattle>.instance.enterScene();
        _ATWCGBasicUIScene<WCGGUISceneTestBattle>.instance.regInitDelegate(setStageInited);
	}

	/// <summary>
	/// Victory, defeat and draw do not quit directly; each one queues `QuitBattle` as a mono task.
	/// </summary>
	public override void Victory(int _groupId, long _timeline) {
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(QuitBattle));
    }

	public override void Defeat(int _groupId, long _timeline) {
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(QuitBattle));
    }

	public override void Draw(long _timeline) {
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(QuitBattle));
	}

	/// <summary>
	/// Unlocks input, resets the face camera and queues leaving the battle UI stage. Unlike the
	/// single stage, there is no loading mist and no operation-record output.
	/// </summary>
	public override void QuitBattle()
	{
		WCGSingleton<WCGNewInputListener>.instance.unlockInput();
        FaceCameraMgr.instance.reset();

        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(delegate {

            WCGSingleton<WCGGUIQueueMgr>.instance.quitStage(EWCGUIQueueStageType.BATTLE, true);
		}));
	}


	#endregion

	/// <summary>
	/// The operation is stamped with the manager's next logic time instead of being applied at
	/// once.
	/// </summary>
	public override void DoPlayerOperation(_AWCGPlayerOperation _operation) {
		_operation.Do(_m_sBattleMgr._nextLogicTimeMS);
	}


	public override void doLocalBattleEnd() {
		// do nothing
	}

	public override void doServerBattleEnd(List<int> _winGroupIds) {
		// do nothing
	}

	public override void onTimeLineError() {
		// do nothing
	}

	public override void onCameraPosChg() {
		// do nothing
	}

	public override void onEnterBattleUIState(BattleUIState _battleUIState) {
		// do nothing
	}

	public override void onExitBattleUIState(BattleUIState _battleUIState) {
		// do nothing
	}
	public override void onActorKilled(WCGActorLogic _killer, WCGActorLogic _deader) {
		// do nothing
	}
	public override void onActorInjuried(WCGActorLogic _caster, WCGActorLogic _instance) {
		// do nothing
	}
	public override void onActorOperationComplete(WCGActorLogic _caster, WCGActorOperation _operation) {
        // do nothing
	}

	/// <summary>
	/// Only gold and rough resources produce a tip.
	/// </summary>
	public override void onShowResourceInfo(EWCGResourceTipType _tipType, EWCGResouceType _resType, int _value, float _x, float _y, float _z, long _timeline) {
		Vector3 _pos;
		_pos.x = _x;
		_pos.y = _y;
		_pos.z = _z;
		if (_resType == EWCGResouceType.GOLD || _resType == EWCGResouceType.ROUGH) {
			WCGGGUIWndBloodNoOp.instance.showResourceInfo(_tipType, _pos, _resType, _value, _timeline);
		}
	}

	/// <summary>
	/// With a null tip, the text key is "#*" followed by the tip type's enum name.
	/// </summary>
	public override void showSpeciHurtInfo(EWCGSpecialHurtTipType _tipType, string _showTip, float _x, float _y, float _z) {
		Vector3 _pos;
		_pos.x = _x;
		_pos.y = _y;
		_pos.z = _z;
		WCGGGUIWndBloodNoOp.instance.showSpecialHurtInfo(_tipType, _pos, _showTip == null ? WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + _tipType) : _showTip);
	}

	public override void showMiniMapNoticeInfo(Vector3 _worldPos, EWCGMiniMapNoticeType _noticeType) {
		// do nothing
	}

    /// <summary>
    /// If the minimap does not exist, the remark is dropped.
    /// </summary>
    public override void showMiniMapRemarkInfo(long _groupID, Vector3 _worldPos, EWCGMapRemark _remarkType) {
        if (WCGGGUIWndBattle.instance.miniMap != null) {
            WCGGGUIWndBattle.instance.miniMap.showMiniMapRemark(_groupID, _worldPos, _remarkType);
        }
    }

    public override void showRaceFaceInfo(int _groupId, long _raceId, WCGRaceRefObj _raceRef) {
		// do nothing
	}

	public override void showQuickMessageNotice(int _groupId, long _uId, WCGQuickMessageRefObj _messageRef) {
		// do nothing
	}
	public override void noticeTextInfo(string _info) {
		WCGGGUIWndBattleTips.instance.showTextInfo(_info);
	}
	/// <summary>
	/// Only gold has a handler; score and rough do nothing.
	/// </summary>
	public override void noticeResNotEnough(EWCGResouceType _resType) {
		if (_resType == EWCGResouceType.GOLD) {
			noticeResNotEnough();
		} else if (_resType == EWCGResouceType.SCORE) {
			// do nothing
		} else if (_resType == EWCGResouceType.ROUGH) {
			// do nothing
		}
	}

	public override void noticeBuildingBuildFail(long _buildingActorId) {
		// do nothing
	}

	/// <summary>
	/// Raises the self team's lack-of-gold callback only if something has subscribed to it.
	/// </summary>
	public override void noticeResNotEnough() {
		if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.onLackGold != null) {
			_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.onLackGold.Invoke();
		}
	}
	public override void noticePopulationNotEnough() {
		// do nothing
	}
    public override void onRemoveRecOperation(Actor3DRecOpInfo _opInfo) {
        // do nothing
	}

    public override void onActorOperationCancel(WCGActorLogic _caster, WCGActorOperation _operation) {
		// do nothing
	}
    public override void onCameraViewScaleChg(float _cameraViewScale) {
		// do nothing
	}

	public override _AWCGInput getDefaultInputListener() {
		return new WCGTestBattleInputListener();
	}

	/// <summary>
	/// Visibility test given to `readyBattleData`: it returns false for every team.
	/// </summary>
	protected bool _judgeCanSee(WCGBattleTeam _team) {
		return false;
	}

	public override void OnApplicationPause(bool paused) {
		// do nothing
	}

    protected override void _onShowTimerCheck()
    {
        
    }
}
