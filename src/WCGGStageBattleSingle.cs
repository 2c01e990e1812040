/*
 * Builds and runs a local, non-network battle for one player, with optional AI players. The
 * constructor turns the given actor and hero lists into `Common_ActorInfo` lists and registers the
 * local player, then each AI player, with the battle manager; the static `enterBattleStage`
 * overloads build the stage and then call `enterStage`. Once the scene is loaded, the map is
 * preloaded, and `_onPreLoadDone` prepares battle data, creates units, begins the battle and
 * queues the battle UI scene. `_afterBeginBattle` creates a `WCGAutoBattle` for each AI team,
 * `onTick` drives those and refreshes the battle windows, and `doLocalBattleEnd` destroys them;
 * the other overrides forward battle events to UI windows or do nothing.
 */
using System;
using System.Collections.Generic;
using Common;
using GarvaFen;
using UnityEngine;
using System.Security.Cryptography;


public class WCGGStageBattleSingle : _AWCGGStageBattle {

	/// <summary>
	/// AI controllers are added in `_afterBeginBattle`, run once per tick in `onTick`, and
	/// destroyed and cleared in `doLocalBattleEnd`, so the list holds entries only from battle
	/// begin until local battle end.
	/// </summary>
	private List<WCGAutoBattle> _m_lAutoBattleList = new List<WCGAutoBattle>();

    /// <summary>
    /// Copies the id, level and skin of each entry into new `Common_ActorInfo` objects, keeping the
    /// input order; a house actor may be added after the actors, and heroes never get one.
    /// </summary>
    public WCGGStageBattleSingle(WCGDungeonRefObj _dungeonRef, long _raceId, List<WCGSimpleActorInfo> _actorIds, List<WCGSimpleActorInfo> _heroIds, int _battleStageLevel, float _timeScale, int _groupID = 0, List<PVEAiPlayerInfo> _aiList = null)
		: base(_dungeonRef, 0, _battleStageLevel, _timeScale, EWCGRoomType.TEST) {

		List<Common_ActorInfo> _tmpActorList = new List<Common_ActorInfo>();
		for (int _nIndex = 0; _nIndex < _actorIds.Count; ++_nIndex) {
			Common_ActorInfo _actor = new Common_ActorInfo();
			_actor.setActorId(_actorIds[_nIndex].actorID);
			_actor.setLvl(_actorIds[_nIndex].actorLevel);
            _actor.setSkin_id(_actorIds[_nIndex].skinId);
			_tmpActorList.Add(_actor);
		}

		// An unknown race id gives null here, which only skips the house; the race id is still
		// passed to the opponent below.
		var _raceRef = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_raceId);
		// The house is added only when the dungeon allows houses; it gets the race's default house
		// id and level 1, and no skin is set.
		if (_dungeonRef.can_use_house && _raceRef != null) {
			Common_ActorInfo _houseActor = new Common_ActorInfo();
			_houseActor.setActorId(_raceRef.race_default_house_id);
			_houseActor.setLvl(1);
			_tmpActorList.Add(_houseActor);
		}

		List<Common_ActorInfo> _tmpHeroList = new List<Common_ActorInfo>();
		for (int _nIndex = 0; _nIndex < _heroIds.Count; ++_nIndex) {
			Common_ActorInfo _hero = new Common_ActorInfo();
			_hero.setActorId(_heroIds[_nIndex].actorID);
			_hero.setLvl(_heroIds[_nIndex].actorLevel);
            _hero.setSkin_id(_heroIds[_nIndex].skinId);
			_tmpHeroList.Add(_hero);
		}
		
		// A group id of 0 means "use the first entry of the map's player group list": with
		// `_groupID` 0 and a list [3, 5], the player joins group 3. The player is not AI, has
		// difficulty NONE and auto-battle id 0, and no uid is given, so `WCGSingleOpponent` uses
		// the local account UID.
		_AWCGOpponent _firstOP = new WCGSingleOpponent(
            this, 
            (_groupID == 0 ? _m_sBattleMgr.MapRef.player_group_list[0] : _groupID),
			_raceId, 
            _tmpActorList, 
            _tmpHeroList, 
            false, 
            EWCGDifficulty.NONE, 0);

		// The local player is registered before any AI player, so it is always the first
		// registration.
		_m_sBattleMgr.BattleInfo.RegPlayer(_firstOP);

        // Null entries are skipped. Every other AI entry brings its own group, race, lists,
        // difficulty, auto-battle id and uid, and is registered in list order.
        if (_aiList != null) {
            for (int i = 0; i < _aiList.Count; i++) {
                var _ai = _aiList[i];
                if (_ai == null) {
                    continue;
                }

                // Passing true for the AI flag here is what `_afterBeginBattle` checks later to
                // attach a `WCGAutoBattle` to this player's team.
                _firstOP = new WCGSingleOpponent(
                    this, 
                    _ai.GroupID,
                    _ai.RaceID,
                    _ai.ActorList,
                    _ai.HeroList,
                    true,
                    _ai.Difficulty,
                    _ai.AutoBattleID,
                    _ai.Uid
                    );
                _m_sBattleMgr.BattleInfo.RegPlayer(_firstOP);
            }
        }
	}
	/// <summary>
	/// Returns null and logs an error if the dungeon id is unknown. Otherwise the race, actors,
	/// heroes, battle level and time scale all come from the dungeon record, with no group id and
	/// no AI list, so only the local player is registered.
	/// </summary>
	public static WCGGStageBattleSingle enterBattleStage(long _dungeonId) {
		WCGDungeonRefObj _dungeonRef = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(_dungeonId);
		if (_dungeonRef == null) {
			Debug.LogError("Can not find dungeon! dungeon id:" + _dungeonId);
			return null;
		}
		
		WCGGStageBattleSingle _stage = new WCGGStageBattleSingle(_dungeonRef, _dungeonRef.select_race, _dungeonRef.select_actor, _dungeonRef.select_hero, _dungeonRef.dungeon_battle_level, _dungeonRef.time_scale);
        // `enterStage` runs after the constructor, so every player is already registered when the
        // stage starts.
        _stage.enterStage();
		return _stage;
	}

    /// <summary>
    /// Forwards the race, actors and heroes from the team info; the time scale is taken from the
    /// dungeon, and the battle level comes from the caller.
    /// </summary>
    public static WCGGStageBattleSingle enterBattleStage(LANRARIABattleTeamInfo _teamInfo, WCGDungeonRefObj _dungeon ,int _battleStageLeve, int _groupID = 0, List<PVEAiPlayerInfo> _pveAIPlayerInfoList = null) {
        return enterBattleStage(_dungeon, _teamInfo.RaceId, _teamInfo.ActorIds, _teamInfo.HeroIds, _battleStageLeve, _dungeon.time_scale, _groupID, _pveAIPlayerInfoList);
	}

	public static WCGGStageBattleSingle enterBattleStage(WCGDungeonRefObj _dungeonRef, long _raceId, List<WCGSimpleActorInfo> _actorIds, List<WCGSimpleActorInfo> _heroIds, int _battleStageLevel, float _timeScale, int _groupID = 0, List<PVEAiPlayerInfo> _pveAIPlayerInfoList = null) {

        WCGGStageBattleSingle _stage = new WCGGStageBattleSingle(_dungeonRef, _raceId, _actorIds, _heroIds, _battleStageLevel, _timeScale, _groupID, _pveAIPlayerInfoList);
		_stage.enterStage();
		return _stage;
	}

	#region IStage  interface
	/// <summary>
	/// These flags describe a local, non-network, non-replay battle: the result, reward and replay
	/// button are shown, while the grade, camp and ping are hidden.
	/// </summary>
	public override bool needPauseWhenTimeLineErr { get { return false; } }
	public override bool IsReplay { get { return false; } }
	public override bool IsDeepFog { get { return false; } }
	public override bool IsNetwork { get { return false; } }
	public override bool IsTestBattle { get { return false; } }
	public override int DelayTime { get { return 0; } }
	public override bool NeedCheckActor { get { return false; } }
	public override bool NeedShowResult { get { return true; } }
	public override bool NeedShowResultGrade  { get { return false; } }
	public override bool NeedShowCamp { get { return false; } }
	public override bool NeedShowResultReward { get { return true; } }
	public override bool NeedShowReplayButton { get { return true; } }
	public override bool NeedShowPing { get { return false; } }
	public override void Defeat(int _groupId, long _timeline) {
		_m_sBattleMgr.Defeat(_groupId, _timeline);
	}

	public override void Draw(long _timeline) {
        _m_sBattleMgr.Draw(_timeline);
	}

	/// <summary>
	/// Opens the loading mist scene first and puts all cleanup in its init delegate. That delegate
	/// unlocks input, resets the face camera, writes out and then clears the operation records, and
	/// queues a task. The task leaves the battle UI stage and closes the mist later through a
	/// frame-delay task. `resetData` runs inside the delegate right after the task is queued.
	/// </summary>
	public override void QuitBattle() {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.enterScene();
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.regInitDelegate(delegate {

            WCGSingleton<WCGNewInputListener>.instance.unlockInput();
            FaceCameraMgr.instance.reset();
            WCGBattlePlayerOperationRecordMgr.instance.outPutPlayerOperationInfo();
            WCGBattlePlayerOperationRecordMgr.instance.clear();

            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(delegate {
                WCGSingleton<WCGGUIQueueMgr>.instance.quitaStageToLastStageDefualt(EWCGUIQueueStageType.BATTLE, true);

                ALMonoTaskMgr.instance.addNextFrameTask(ALFrameDelayActionMonoTask.createCommonActionTask(3, _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.quitScene));
            }));
            WCGBattleTeamRecOpMgr.instance.resetData();
        });
	}

	public override void Victory(int _groupId, long _timeline) {
        _m_sBattleMgr.Victory(_groupId, _timeline);
	}
	#endregion

	/// <summary>
	/// Operation records are cleared at battle start so that recording begins empty for this
	/// battle.
	/// </summary>
	protected override void _onBeginBattle() {
        WCGBattlePlayerOperationRecordMgr.instance.clear();
        WCGCameraController.instance.chgCameraOrthogrphicSizeTransMoveTo(-3f, 2f, 0.5f);
        // 设置本地操作
        SetOperationState(new NormalStageOp());
	}

	/// <summary>
	/// Checks every battle manager entry whose player is AI. Each one gets a `WCGAutoBattle`
	/// initialised with that entry and the preloaded auto-battle reference for the player's
	/// `AutoBattleID`. If init fails, the error is logged and the controller is not kept, so that
	/// team runs with no AI driver.
	/// </summary>
	protected override void _afterBeginBattle() {
		for (int i = 0; i < BattleMgr.Count; i ++) {
			if(BattleMgr[i].Player != null && BattleMgr[i].Player.IsAi) {
				var _ai = new WCGAutoBattle();
				if(!_ai.init(BattleMgr[i], _AWCGGStageBattle.instance.BattleMgr.PreloadMgr.GetABRef(BattleMgr[i].Player.AutoBattleID))) {
					Debug.LogError("autoBattle ai init error! autoBattleID :" + BattleMgr[i].Player.AutoBattleID);
					continue;
				}
				
				_m_lAutoBattleList.Add(_ai);
			}
				
		}
	}
	protected override void _onClearBattleRes() {
        WCGSingleton<WCGCreateBuilding>.instance.clearSelect();
	}
	/// <summary>
	/// Refreshes the battle windows, then calls `deal()` on each AI controller once per tick in the
	/// order they were created, and updates the top bar's power and time last.
	/// </summary>
	public override void onTick() {
        WCGGGUIWndBattleBar.instance.refreshWnd();
        WCGGGUIWndBloodNoOp.instance.refreshWnd();
        WCGGGUIWndBattleTopBar.instance.RemainingTimeChg();
        WCGGGUIWndBattleRecOperationBar.instance.RefreWnd();
        WCGBattlePlayerOperationRecordMgr.instance.checkBtnInput();
        WCGGGUIWndBattleMenu.instance.refreshSurrenderCDTime();
        
        WCGGGUIWndBattlePlayerDetail.instance.refreshWnd();

        for (int i = 0; i < _m_lAutoBattleList.Count; i ++ ) {
            _m_lAutoBattleList[i].deal();
        }
        WCGGGUIWndBattleTopBar.instance.updateSystemPowerAndTime();
	}
	protected override void _onTimerCheck() {
		// do nothing
	}
	public override void onConfirmBuilding(WCGActorRefObj _buildingRef, WCGActorLevel _buildingLevel) {
		WCGGGUIWndBattleBar.instance.onConfirmBuilding(_buildingRef, _buildingLevel);
	}
	/// <summary>
	/// Preloads the map, reporting progress through `_processDelegate`; `_onPreLoadDone` is the
	/// completion callback.
	/// </summary>
	protected override void _onTDSCeneLoaded(Action<float> _processDelegate) {
        _m_sBattleMgr.PreloadMgr.PreloadMap(_processDelegate, _onPreLoadDone);
	}
	/// <summary>
	/// Steps run in this order: battle data is prepared with `_judgeCanSee` as the visibility test,
	/// units are created, then the battle begins. After that, the battle UI node is pushed and
	/// three init delegates are registered in order: scale the blood windows by the camera's
	/// inverse proportion, mark the stage as initialised, and refresh the scene info.
	/// </summary>
	protected void _onPreLoadDone() {
		readyBattleData(_judgeCanSee);
		initBattleUnit();
		beginBattle(1000L);

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUISceneQueueBattleNode());
        _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.regInitDelegate(delegate {
            WCGGGUIWndBlood.instance.scaleCreateBuildingOpWnd(WCGCameraController.instance.inverseProportion);
            WCGGGUIWndBloodNoOp.instance.scaleWnd(WCGCameraController.instance.inverseProportion);
        } );
        _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.regInitDelegate(setStageInited);
        _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.regInitDelegate(_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.refreshSceneInfo);
	}

	/// <summary>
	/// The operation is not applied at once; it is stamped with the manager's next logic time.
	/// </summary>
	public override void DoPlayerOperation(_AWCGPlayerOperation _operation) {
		_operation.Do(_m_sBattleMgr._nextLogicTimeMS);
	}

	/// <summary>
	/// AI controllers are destroyed and the list cleared before the result is shown, so `onTick` no
	/// longer drives them.
	/// </summary>
	public override void doLocalBattleEnd() {
		for (int i = 0; i < _m_lAutoBattleList.Count; i ++) {
			_m_lAutoBattleList[i].destroy();
		}
		_m_lAutoBattleList.Clear();

        WCGSingleton<BattleResultMgr>.instance.ShowResultReplay();
	}

	public override void doServerBattleEnd(List<int> _winGroupIds) {
		// do nothing
	}

	public override void onTimeLineError() {
		// do nothing
	}

	/// <summary>
	/// When the camera moves, the minimap view box follows the camera focus, and building drag,
	/// skill and hero skill positions are refreshed to match.
	/// </summary>
	public override void onCameraPosChg() {
        WCGGGUIWndBattle.instance.SetBattleMiniMapVisualBoxPosV3(WCGCameraController.instance.curFocusPos);
        WCGSingleton<WCGCreateBuilding>.instance.refreshBuildScreenDrag();
        WCGSingleton<WCGUseSkill>.instance.RefreshSkill();
        WCGSingleton<WCGUseHeroSkill>.instance.RefreshSkillPos();
	}

	public override void onEnterBattleUIState(BattleUIState _battleUIState) {
		// do nothing
	}

	public override void onExitBattleUIState(BattleUIState _battleUIState) {
		// do nothing
	}
    public override void onActorKilled(WCGActorLogic _killer, WCGActorLogic _beHiter) {
        if (_killer == null || _beHiter == null) {
            return;
        }

        if (_beHiter.ActorRef.kill_notification) {
            _AWCGOpponent _belongPlayer = _beHiter.BelongTeam.Player;
            _AWCGOpponent _killerPlayer = _killer.BelongTeam.Player;
            if (_belongPlayer == null || _killerPlayer == null) {
                return;
            }
        }
	}
	public override void onActorInjuried(WCGActorLogic _caster, WCGActorLogic _instance) {
		// do nothing
	}
	/// <summary>
	/// Completions by hero buildings show a HERO_UNLOCKED warning, with the translated actor name
	/// in the third text slot. Completions by the own team, when the operation's
	/// `build_end_notiece` flag is set, show a BUILDING_3DOPERATION warning with the operation's
	/// introduction in the fifth slot. When the team has no player, the player name is empty. The
	/// audio, tech tree, record manager and record bar steps that follow run for every caster.
	/// </summary>
	public override void onActorOperationComplete(WCGActorLogic _caster, WCGActorOperation _operation) {

        if (_caster.ActorRef.actor_unit_type == EWCGActorUnitType.HEROBUILDING) {
            WCGCommonActionMonoTask.dealAction(delegate {
                WCGGGUIWndBattleWarnings.instance.warningShow(
                _caster.BelongTeam.GroupObj.id,
                0,
                _caster,
                null,
                new string[] { string.Empty, string.Empty, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_caster.ActorRef.name), string.Empty, string.Empty },
                Vector3.zero,
                EWCGEventType.HERO_UNLOCKED,
                _caster.BelongTeam.Player == null ? string.Empty : _caster.BelongTeam.Player.playerName,
                string.Empty);
            });
        }
        if (_caster.RelationTeam == _AWCGGStageBattle.instance.BattleMgr.SelfTeam) {
            WCGCommonActionMonoTask.dealAction(delegate {
                if (_operation != null && _operation.build_end_notiece) {
                    WCGGGUIWndBattleWarnings.instance.warningShow(
                    _caster.BelongTeam.GroupObj.id,
                    0,
                    _caster,
                    null,
                    new string[] { string.Empty, string.Empty, 
                        WCGSingleton<WCGTextTranslate>.instance.getLanguage(_caster.ActorRef.name), 
                        string.Empty, 
                        _operation.operation_introduce },
                    Vector3.zero,
                    EWCGEventType.BUILDING_3DOPERATION,
                    _caster.BelongTeam.Player == null ? string.Empty : _caster.BelongTeam.Player.playerName, 
                    string.Empty, 
                    _operation);
                }
                
            } );
        }

        if (_operation.done_play_audio_id != 0) {
            WCGBattlePlayOneAudioMonoTask.dealAction(_operation.done_play_audio_id, null, Vector3.zero);
        }

        WCGGGUIWndBattleTechnologyTrees.instance.onActorOperationComplete(_caster, _operation);

        WCGBattleTeamRecOpMgr.instance.onActorOperationComplete(_caster, _operation);

        WCGGGUIWndBattleRecOperationBar.instance.onActorOperationComplete(_caster, _operation);
    }

	/// <summary>
	/// Only gold and rough resources produce a tip; any other resource type is ignored.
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
	/// With a null tip, the text is looked up by "#*" plus the enum name: a tip type named X uses
	/// the key "#*X".
	/// </summary>
	public override void showSpeciHurtInfo(EWCGSpecialHurtTipType _tipType, string _showTip, float _x, float _y, float _z) {
		Vector3 _pos;
		_pos.x = _x;
		_pos.y = _y;
		_pos.z = _z;
		WCGGGUIWndBloodNoOp.instance.showSpecialHurtInfo(_tipType, _pos, _showTip == null ? WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + _tipType) : _showTip);
	}

	/// <summary>
	/// If the minimap does not exist, the notice is dropped.
	/// </summary>
	public override void showMiniMapNoticeInfo(Vector3 _worldPos, EWCGMiniMapNoticeType _noticeType) {
        if (WCGGGUIWndBattle.instance.miniMap != null) {
            WCGGGUIWndBattle.instance.miniMap.showMiniMapNotice(_worldPos, _noticeType);
        }
	}

    public override void showMiniMapRemarkInfo(long _groupID, Vector3 _worldPos, EWCGMapRemark _remarkType) {
        if (WCGGGUIWndBattle.instance.miniMap != null) {
            WCGGGUIWndBattle.instance.miniMap.showMiniMapRemark(_groupID, _worldPos, _remarkType);
        }
    }

	public override void showRaceFaceInfo(int _groupId, long _faceId, WCGRaceRefObj _raceRef) {
		// do nothing
	}

	public override void showQuickMessageNotice(int _groupId, long _uId, WCGQuickMessageRefObj _messageRef) {
		// do nothing
	}
	public override void noticeTextInfo(string _info) {
		WCGGGUIWndBattleTips.instance.showTextInfo(_info);
	}
	/// <summary>
	/// Only gold has a handler; score and rough are accepted but do nothing.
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
        WCGGGUIWndBattleBar.instance.BuildingSubWnd.redNoticeBuilding(_buildingActorId);
	}

	/// <summary>
	/// Raises the self team's lack-of-gold callback only if something has subscribed to it.
	/// </summary>
	public override void noticeResNotEnough() {
		if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.onLackGold != null) {
			_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.onLackGold.Invoke();
		}
	}
	/// <summary>
	/// Compares `maxEnablePopulation` with `maxPopulation`, each truncated to int. If it is lower
	/// (for example 20 against 30), the tip is the "surplus population" text, filled with the
	/// translated name of the race's first unit, or an empty name if that unit cannot be found. If
	/// the two are equal, the tip is "population reach max". If it is higher, the tip stays empty
	/// and nothing is shown.
	/// </summary>
	public override void noticePopulationNotEnough() {
		int _nRestEnablePopulation = (int)BattleMgr.SelfTeam.maxEnablePopulation;
		int _nMaxEnablePopulation = (int)BattleMgr.SelfTeam.maxPopulation;
		string _strTips = string.Empty;
		if (_nRestEnablePopulation < _nMaxEnablePopulation) {

			string _strLocalName = string.Empty;
			WCGRaceRefObj _raceRef = BattleMgr.SelfTeam.RaceObj;
			if (_raceRef != null && _raceRef.race_unit_list.Count > 0) {
				WCGActorRefObj _actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_raceRef.race_unit_list[0]);
				if (_actorRef != null) {
					_strLocalName = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_actorRef.name);
				}
			}

			_strTips = string.Format(
				WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*surplus_Population_not_enough"), 
				_strLocalName);
		} else if (_nRestEnablePopulation == _nMaxEnablePopulation) {
			_strTips = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*population_reach_max");
		}

		if (_strTips.Length > 0) {
			noticeTextInfo(_strTips);
		}
	}

    /// <summary>
    /// Only recorded operations of the own team are taken out of the record bar.
    /// </summary>
    public override void onRemoveRecOperation(Actor3DRecOpInfo _opInfo) {
        if (_opInfo == null || _opInfo.BattleTeam != _m_sBattleMgr.SelfTeam) {
            return;
        }
        WCGGGUIWndBattleRecOperationBar.instance.RemoveOperation(_opInfo);
    }

    /// <summary>
    /// A cancel is passed on to the record bar, the record manager and the tech tree, in that
    /// order.
    /// </summary>
    public override void onActorOperationCancel(WCGActorLogic _caster, WCGActorOperation _operation) {
        WCGGGUIWndBattleRecOperationBar.instance.onActorOperationCancel(_caster, _operation);

        WCGBattleTeamRecOpMgr.instance.onActorOperationCancel(_caster, _operation);
        WCGGGUIWndBattleTechnologyTrees.instance.onActorOperationCancel(_caster, _operation);
     
    }

    /// <summary>
    /// The view box scale is read from the camera controller's `Proportion`.
    /// </summary>
    public override void onCameraViewScaleChg(float _cameraViewScale) {
        WCGGGUIWndBattle.instance.setBattleMiniMapVisualBoxScale(WCGCameraController.instance.Proportion);
    }

	public override _AWCGInput getDefaultInputListener() {
		return new LANRARIABattleInputListener();
	}

    /// <summary>
    /// Visibility test given to `readyBattleData`: it returns false while there is no self team;
    /// otherwise a team counts as visible when it shares view with the self team.
    /// </summary>
    protected bool _judgeCanSee(WCGBattleTeam _team) {
        if (BattleMgr.SelfTeam == null) {
            return false;
        }

        return WCGBattleCommon.IsShareView(BattleMgr.SelfTeam, _team);
	}

	public override void OnApplicationPause(bool paused) {

    }

    protected override void _onShowTimerCheck()
    {
        
    }
}
