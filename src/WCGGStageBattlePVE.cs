/*
 * Runs a local single-player PVE battle on top of the shared battle stage base. enterBattleStage
 * builds the stage, which registers the local player and any AI players with the battle manager,
 * shows the loading mist and enters the stage. When the map preload finishes, _onPreLoadDone
 * prepares units and begins the battle, then marks the stage initialised once two UI scenes report
 * ready. _afterBeginBattle creates one auto-battle driver per AI team; onTick advances them every
 * tick, and doLocalBattleEnd destroys them before ending the battle and committing the result. The
 * driver list and the pause flag are the state these callbacks share.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZALSALIO;
using Common;
using GarvaFen;

public class WCGGStageBattlePVE : _AWCGGStageBattle
{
    // 成员.
    private bool _m_bIsDealPause = false;

    /// <summary>
    /// Auto-battle drivers, one for each AI team whose init succeeded. The list is filled in
    /// _afterBeginBattle, ticked in onTick, paused or retargeted by chgABState and chgAB, and
    /// destroyed and cleared in doLocalBattleEnd.
    /// </summary>
    private List<WCGAutoBattle> _m_lAutoBattleList = new List<WCGAutoBattle>();

    public WCGGStageBattlePVE(WCGDungeonRefObj _dungeonRef, long _raceId
        , List<WCGSimpleActorInfo> _actorIds, List<WCGSimpleActorInfo> _heroIds
        , int _groupID = 0, List<PVEAiPlayerInfo> _aiList = null)
        : base(_dungeonRef, 0, _dungeonRef.dungeon_battle_level, _dungeonRef.time_scale, EWCGRoomType.PVPLEVEL)
    {
        // Converts the simple actor entries into the Common_ActorInfo form the opponent expects,
        // keeping id, level and skin for each entry in list order.
        List<Common_ActorInfo> actorInfotList = new List<Common_ActorInfo>();
        for (int i = 0; i < _actorIds.Count; ++i)
        {
            Common_ActorInfo info = new Common_ActorInfo();
            info.setActorId(_actorIds[i].actorID);
            info.setLvl(_actorIds[i].actorLevel);
            info.setSkin_id(_actorIds[i].skinId);
            actorInfotList.Add(info);
        }
        
        // The race's default house is added as an extra level-1 actor, with no skin set, only when
        // the dungeon allows houses. A race id with no table entry skips it silently.
        var _raceRef = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_raceId);
        if (_dungeonRef.can_use_house && _raceRef != null)
        {
            Common_ActorInfo info = new Common_ActorInfo();
            info.setActorId(_raceRef.race_default_house_id);
            info.setLvl(1);
            actorInfotList.Add(info);
        }

        // Heroes are converted the same way into a separate list, so the opponent receives actors
        // and heroes apart.
        List<Common_ActorInfo> heroInfotList = new List<Common_ActorInfo>();
        for (int i = 0; i < _heroIds.Count; ++i)
        {
            Common_ActorInfo info = new Common_ActorInfo();
            info.setActorId(_heroIds[i].actorID);
            info.setLvl(_heroIds[i].actorLevel);
            info.setSkin_id(_heroIds[i].skinId);
            heroInfotList.Add(info);
        }

        // A group id of 0 means the local player takes the first group listed in the map ref. For
        // example, _groupID 0 with player_group_list [3, 5] gives group 3. The trailing arguments
        // mark this entry as not AI, with no difficulty and auto-battle id 0.
        _AWCGOpponent _opponent = new WCGPVEOpponent(this, _groupID == 0 ? _m_sBattleMgr.MapRef.player_group_list[0] : _groupID, _raceId, actorInfotList, heroInfotList, false, EWCGDifficulty.NONE, 0);
        _m_sBattleMgr.BattleInfo.RegPlayer(_opponent);
        
        // Null AI entries are skipped. Each remaining entry is registered as an AI opponent with
        // its own group, lineup, difficulty, auto-battle id and uid, which _afterBeginBattle later
        // reads to build its driver.
        if (_aiList != null)
        {
            PVEAiPlayerInfo aiPlayer;
            for (int i = 0; i < _aiList.Count; ++i)
            {
                aiPlayer = _aiList[i];
                if (aiPlayer == null)
                    continue;
                _opponent = new WCGPVEOpponent(this, aiPlayer.GroupID, aiPlayer.RaceID, aiPlayer.ActorList, aiPlayer.HeroList, true, aiPlayer.Difficulty, aiPlayer.AutoBattleID, aiPlayer.Uid);
                _m_sBattleMgr.BattleInfo.RegPlayer(_opponent);
            }
        }

        // The star tracker is initialised for every new stage and cleared again in QuitBattle.
        WCGSingleton<BattlePVEStarMgr>.instance.init();
    }
    
    /// <summary>
    /// Returns true when the running stage is already a PVE stage for this dungeon id, either after
    /// the battle has started or while its logic time is still at or below zero before the first
    /// step. Any other stage type or a different dungeon gives false.
    /// </summary>
    public static bool judgePveInDungeon(long _dungeonId)
    {
        if (_AWCGGStageBattle.instance is WCGGStageBattlePVE)
        {
            if (_AWCGGStageBattle.instance.BattleMgr.isBattleStart && (_AWCGGStageBattle.instance as WCGGStageBattlePVE).BattleMgr.DungeonRef.id == _dungeonId)
            {
                return true;
            }
            else if (_AWCGGStageBattle.instance.BattleMgr._logicTimeMS <= 0 && (_AWCGGStageBattle.instance as WCGGStageBattlePVE).BattleMgr.DungeonRef.id == _dungeonId)
            {
                return true;
            }
        }

        return false;
    }

    public static WCGGStageBattlePVE enterBattleStage(LANRARIABattleTeamInfo _teamInfo, WCGDungeonRefObj _dungeon, int _groupID = 0, List<PVEAiPlayerInfo> _pveAIPlayerInfoList = null) 
    {
        // Refuses a second entry into the dungeon already being played, so callers of this
        // overload must handle a null return.
        if(judgePveInDungeon(_dungeon.id))
        {
            return null;
        }

        return enterBattleStage(_dungeon, _teamInfo.RaceId, _teamInfo.ActorIds, _teamInfo.HeroIds, _groupID, _pveAIPlayerInfoList);
    }

    /// <summary>
    /// This overload does not run the judgePveInDungeon check; the team-info overload above is the
    /// one that guards against re-entry.
    /// </summary>
    public static WCGGStageBattlePVE enterBattleStage(WCGDungeonRefObj _dungeon, long _raceId, List<WCGSimpleActorInfo> _actorIds, List<WCGSimpleActorInfo> _heroIds, int _groupID = 0, List<PVEAiPlayerInfo> _pveAIPlayerInfoList = null)
    {
        // The stage is built first, which registers all players, before the loading mist is shown
        // and enterStage is called. The mist is shown only if its scene instance exists.
        WCGGStageBattlePVE _stage = new WCGGStageBattlePVE(_dungeon, _raceId, _actorIds, _heroIds, _groupID, _pveAIPlayerInfoList);
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance != null)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance.startLoadShow(_dungeon.stage_load_prefab_list);
        }
        _stage.enterStage();
        return _stage;
    }
    
    #region override

    /// <summary>
    /// These fixed overrides describe the stage to the base class: a local, non-replay, non-test
    /// battle with fog, no start delay and no actor check. The result screen shows rewards and a
    /// replay button, but no grade, camp or ping.
    /// </summary>
    public override bool needPauseWhenTimeLineErr
    {
        get { return false; }
    }

    public override bool IsReplay
    {
        get { return false; }
    }

    public override bool IsDeepFog
    {
        get { return true; }
    }

    public override bool IsNetwork
    {
        get { return false; }
    }

    public override bool IsTestBattle
    {
        get { return false; }
    }

    public override int DelayTime
    {
        get { return 0; }
    }

    public override bool NeedCheckActor
    {
        get { return false; }
    }

    public override bool NeedShowResult
    {
        get { return true; }
    }

    public override bool NeedShowResultGrade
    {
        get { return false; }
    }

    public override bool NeedShowCamp
    {
        get { return false; }
    }

    public override bool NeedShowResultReward
    {
        get { return true; }
    }

    public override bool NeedShowReplayButton
    {
        get { return true; }
    }

    public override bool NeedShowPing
    {
        get { return false; }
    }

    ///--------------------------------------------------------------------------------------------
    public override void Defeat(int _groupId, long _timeline)
    {
        _m_sBattleMgr.Defeat(_groupId, _timeline);
    }

    ///--------------------------------------------------------------------------------------------
    public override void Draw(long _timeline)
    {
        _m_sBattleMgr.Draw(_timeline);
    }

    /// <summary>
    /// Teardown runs as an init delegate of the loading mist, registered right after the mist scene
    /// is entered. In that delegate, input is unlocked, the operation records are written out and
    /// reset, and the server is told the level was left. The UI stage quit is queued as a mono
    /// task, and star data and the task-star scene are cleared.
    /// </summary>
    public override void QuitBattle()
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.enterScene();
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.regInitDelegate(() => 
        {
            //开启input
            WCGSingleton<WCGNewInputListener>.instance.unlockInput();
            //脸部表情摄像机重置
            FaceCameraMgr.instance.reset();
            WCGBattlePlayerOperationRecordMgr.instance.outPutPlayerOperationInfo();
            WCGBattlePlayerOperationRecordMgr.instance.clear();
            WCGBattleTeamRecOpMgr.instance.resetData();
            // 发送PVE关卡已退出给服务器
            WCGSingleton<WCGPVEInfoMgr>.instance.reqLeavePVELevel();
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(() =>
            {
                // 退出.
                WCGSingleton<WCGGUIQueueMgr>.instance.quitStage(EWCGUIQueueStageType.BATTLE, true);

                // The mist's own quitScene is scheduled through a frame-delay task created with a
                // count of 3, queued from inside the stage-quit task, so the mist stays up while
                // the battle UI stage is left.
                ALMonoTaskMgr.instance.addNextFrameTask(ALFrameDelayActionMonoTask.createCommonActionTask(3, _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.quitScene));
            }));
            
            // 关闭任务数据
            WCGSingleton<BattlePVEStarMgr>.instance.clear();
            if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleTaskStar>.instance.isEntered)
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleTaskStar>.instance.quitScene();
            }
        });
    }

    ///--------------------------------------------------------------------------------------------
    public override void Victory(int _groupId, long _timeline)
    {
        _m_sBattleMgr.Victory(_groupId, _timeline);
    }

    /// <summary>
    /// Clears recorded player operations at the start of each battle and starts a camera size
    /// transition. The task-goal window is refreshed only when the task-star scene is already
    /// entered. The stage then switches to the normal operation state.
    /// </summary>
    protected override void _onBeginBattle()
    {
        WCGBattlePlayerOperationRecordMgr.instance.clear();
        WCGCameraController.instance.chgCameraOrthogrphicSizeTransMoveTo(-3f, 2.0f, 0.5f);

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleTaskStar>.instance.isEntered)
        {
            WCGGGUIWndBattleTaskGoal.instance.refresh();
        }

        SetOperationState(new NormalStageOp());
    }

    /// <summary>
    /// Runs after the battle begins, so every team and its player is registered by then. Only teams
    /// whose player is AI get a driver, initialised from the preloaded auto-battle ref for that
    /// player's AutoBattleID.
    /// </summary>
    protected override void _afterBeginBattle()
    {
        // AI设定.

        for (int i = 0; i < BattleMgr.Count; ++i)
        {
            if (BattleMgr[i].Player == null || BattleMgr[i].Player.IsAi == false)
                continue;

            WCGAutoBattle _ab = new WCGAutoBattle();
            bool _abState = _ab.init(BattleMgr[i], _AWCGGStageBattle.instance.BattleMgr.PreloadMgr.GetABRef(BattleMgr[i].Player.AutoBattleID));
            // A failed init is logged and that AI team gets no driver, so it takes no automatic
            // actions for the rest of the battle.
            if (_abState == false)
            {
                Debug.LogError("autoBattle ai init error! autoBattleID :" + BattleMgr[i].Player.AutoBattleID);
                continue;
            }
            _m_lAutoBattleList.Add(_ab);
        }
   }

    protected override void _onClearBattleRes()
    {
        WCGSingleton<WCGCreateBuilding>.instance.clearSelect();
    }

    /// <summary>
    /// Runs every tick. The battle UI windows refresh first, then each AI driver runs its deal step
    /// in list order, and the top bar's power and time display updates last.
    /// </summary>
    public override void onTick()
    {
        WCGGGUIWndBattleBar.instance.refreshWnd();
        WCGGGUIWndBloodNoOp.instance.refreshWnd();
        WCGGGUIWndBattleTopBar.instance.RemainingTimeChg();
        WCGGGUIWndBattleRecOperationBar.instance.RefreWnd();

        WCGBattlePlayerOperationRecordMgr.instance.checkBtnInput();

        WCGGGUIWndBattleMenu.instance.refreshSurrenderCDTime();

        WCGGGUIWndBattlePlayerDetail.instance.refreshWnd();

        for (int i = 0; i < _m_lAutoBattleList.Count; ++i)
        {
            _m_lAutoBattleList[i].deal();
        }

        WCGGGUIWndBattleTopBar.instance.updateSystemPowerAndTime();
    }

    protected override void _onTimerCheck()
    {
        WCGGGUIWndBattleTopBar.instance.updateSystemPowerAndTime();
    }

    public override void onConfirmBuilding(WCGActorRefObj _buildingRef, WCGActorLevel _buildingLevel)
    {
        WCGGGUIWndBattleBar.instance.onConfirmBuilding(_buildingRef, _buildingLevel);
    }

    /// <summary>
    /// Map preloading reports progress through the given delegate and calls _onPreLoadDone when it
    /// finishes.
    /// </summary>
    protected override void _onTDSCeneLoaded(Action<float> _processDelegate)
    {
        _m_sBattleMgr.PreloadMgr.PreloadMap(_processDelegate, _onPreLoadDone);
    }

    protected void _onPreLoadDone()
    {
        // Battle data is prepared with _judgeCanSee as the visibility test, then units are
        // created, before beginBattle is called with 1000.
        readyBattleData(_judgeCanSee);

        initBattleUnit();

        beginBattle(1000);

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUISceneQueueBattleNode());
        
        // The stage is marked initialised only after two steps finish: the task-star scene's init
        // and the battle scene's init. If the task-star scene is already entered, its step counts
        // at once. For example, the count goes 1 immediately, then 2 when the battle scene
        // initialises, which calls setStageInited.
        var _stepCounter = new ALStepCounter();
        _stepCounter.chgTotalStepCount(2);
        _stepCounter.regAllDoneDelegate(setStageInited);

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleTaskStar>.instance.isEntered == false)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleTaskStar>.instance.enterScene();
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleTaskStar>.instance.regInitDelegate(_stepCounter.addDoneStepCount);
        }
        else
        {
            _stepCounter.addDoneStepCount();
        }

        // The blood windows are scaled to the camera's inverse proportion in a battle-scene init
        // delegate registered before the step-count delegate.
        _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.regInitDelegate(() =>
        {
            WCGGGUIWndBlood.instance.scaleCreateBuildingOpWnd(WCGCameraController.instance.inverseProportion);
            WCGGGUIWndBloodNoOp.instance.scaleWnd(WCGCameraController.instance.inverseProportion);
        });
        _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.regInitDelegate(_stepCounter.addDoneStepCount);

        regInitDelegate(_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.refreshSceneInfo);
    }

    public override void DoPlayerOperation(_AWCGPlayerOperation _operation)
    {
        // Operations run locally and at once, stamped with the manager's next logic time rather
        // than the current one.
        _operation.Do(_m_sBattleMgr._nextLogicTimeMS);
    }
    
    public override void doLocalBattleEnd()
    {
        // AI drivers are destroyed and the list is cleared before the manager ends, so no driver
        // acts on a finished battle.
        for (int i = 0; i < _m_lAutoBattleList.Count; ++i)
        {
            _m_lAutoBattleList[i].destroy();
        }
        _m_lAutoBattleList.Clear();

        BattleMgr.end();
        WCGBattlePlayAudioMgr.instance.refreshBgmState();
        WCGSingleton<BattleResultMgr>.instance.ShowResultPVE();

        // Only a WIN team state commits the level as won; any other state commits it as lost. The
        // current star count from BattlePVEStarMgr is sent either way.
        if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam.TeamState == EWCGTeamState.WIN)
        {
            WCGSingleton<WCGPVEInfoMgr>.instance.reqCommitLevel(true, WCGSingleton<BattlePVEStarMgr>.instance.starNum);
        }
        else
        {
            WCGSingleton<WCGPVEInfoMgr>.instance.reqCommitLevel(false, WCGSingleton<BattlePVEStarMgr>.instance.starNum);
        }
    }

    /// <summary>
    /// Does nothing in this stage; the result is committed from doLocalBattleEnd.
    /// </summary>
    public override void doServerBattleEnd(List<int> _winGroupIds)
    {
    }

    public override void onTimeLineError() {}

    public override void onCameraPosChg()
    {
        // Keeps the minimap's view box, building drag placement and skill placement in step with
        // the new camera focus.
        WCGGGUIWndBattle.instance.SetBattleMiniMapVisualBoxPosV3(WCGCameraController.instance.curFocusPos);
        WCGSingleton<WCGCreateBuilding>.instance.refreshBuildScreenDrag();
        WCGSingleton<WCGUseSkill>.instance.RefreshSkill();
        WCGSingleton<WCGUseHeroSkill>.instance.RefreshSkillPos();
    }

    public override void onEnterBattleUIState(BattleUIState _battleUIState) { }

    public override void onExitBattleUIState(BattleUIState _battleUIState) { }

    public override void onActorKilled(WCGActorLogic _killer, WCGActorLogic _beHiter)
    {
        // A kill with either side missing is ignored completely, including the kill counter
        // update.
        if (_killer == null || _beHiter == null)
        {
            return;
        }

        // 击杀增加
        WCGCommonActionMonoTask.dealAction(() =>
        {
            WCGGGUIWndBattleTopBar.instance.onActorKill();
        });
        // 播放警报.
        if (_beHiter.ActorRef.kill_notification == true)
        {
            _AWCGOpponent _beHiterOpponent = _beHiter.BelongTeam.Player;
            _AWCGOpponent _casterOpponent = _killer.BelongTeam.Player;

            if (_beHiterOpponent == null || _casterOpponent == null)
            {
                return;
            }

            if (_beHiter.ActorRef.actor_type == EWCGActorType.HERO)
            {
                // A hero is treated as one of ours when its relation group is the self group or a
                // friend of it. In that case the warning is HERO_DEAD; an enemy hero gives
                // HERO_KILLED. The text slots carry the victim's player name and the translated
                // actor name.
                if (_beHiter.RelationTeam.GroupObj.id == _AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.id || _AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.isFriend(_beHiter.RelationTeam.GroupObj.id))
                {
                    WCGCommonActionMonoTask.dealAction(() =>
                    {
                        WCGGGUIWndBattleWarnings.instance.warningShow(_casterOpponent.groupObj.id, _beHiterOpponent.groupObj.id, _killer, _beHiter, new string[] { string.Empty, string.Empty, _beHiterOpponent.playerName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_beHiter.ActorRef.name), string.Empty }, Vector3.zero, EWCGEventType.HERO_DEAD, _casterOpponent.playerName, _beHiterOpponent.playerName);
                    });
                }
                else
                {
                    WCGCommonActionMonoTask.dealAction(() =>
                    {
                        WCGGGUIWndBattleWarnings.instance.warningShow(_casterOpponent.groupObj.id, _beHiterOpponent.groupObj.id, _killer, _beHiter, new string[] { string.Empty, string.Empty, _beHiterOpponent.playerName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_beHiter.ActorRef.name), string.Empty }, Vector3.zero, EWCGEventType.HERO_KILLED, _casterOpponent.playerName, _beHiterOpponent.playerName);
                    });
                }
            }
            // Normal units give NORMAL_BEKILL. Actor types other than HERO and NORMAL get no
            // warning, even when flagged.
            if (_beHiter.ActorRef.actor_type == EWCGActorType.NORMAL)
            {
                WCGCommonActionMonoTask.dealAction(() =>
                {
                    WCGGGUIWndBattleWarnings.instance.warningShow(_casterOpponent.groupObj.id, _beHiterOpponent.groupObj.id, _killer, _beHiter, new string[] { string.Empty, string.Empty, _beHiterOpponent.playerName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_beHiter.ActorRef.name), string.Empty }, Vector3.zero, EWCGEventType.NORMAL_BEKILL, _casterOpponent.playerName, _beHiterOpponent.playerName);
                });
            }
        }
        return;
    }

    public override void onActorInjuried(WCGActorLogic _caster, WCGActorLogic _beHiter)
    {
        if (_caster == null || _beHiter == null)
        {
            return;
        }

        // _beKilledOpponent is the hit actor's player and _killedOpponent the attacker's; an
        // injury with either missing is ignored.
        _AWCGOpponent _beKilledOpponent = _beHiter.BelongTeam.Player;
        _AWCGOpponent _killedOpponent = _caster.BelongTeam.Player;
        if (_beKilledOpponent == null || _killedOpponent == null)
        {
            return;
        }

        // ALLY_ATTACKED is raised only when the hit actor's relation team is an ally or friend of
        // the self team. The NORMAL or IMPORTANT event-type check runs later, inside the deferred
        // action.
        if (WCGBattleCommon.IsRelationship(_AWCGGStageBattle.instance.BattleMgr.SelfTeam, _beHiter.RelationTeam, WCGResCommon.WCG_C_RELATION_ALLY_FRIEND))
        {
            WCGCommonActionMonoTask.dealAction(() =>
            {
                if (_beHiter.ActorRef.actor_event_type == EWCGActorEventType.NORMAL || _beHiter.ActorRef.actor_event_type == EWCGActorEventType.IMPORTANT)
                {
                    WCGGGUIWndBattleWarnings.instance.warningShow(_killedOpponent.groupObj.id, _beKilledOpponent.groupObj.id, _caster, _beHiter, new string[] { string.Empty, string.Empty, _beKilledOpponent.playerName, string.Empty, string.Empty }, Vector3.zero, EWCGEventType.ALLY_ATTACKED, _killedOpponent.playerName, _beKilledOpponent.playerName);
                }
            });
        }
    }

    public override void onActorOperationComplete(WCGActorLogic _caster, WCGActorOperation _operation)
    {
        // A completed operation is forwarded to the technology tree, the team operation recorder
        // and the recommended-operation bar; onActorOperationCancel forwards a cancel to the same
        // three receivers.
        WCGGGUIWndBattleTechnologyTrees.instance.onActorOperationComplete(_caster, _operation);
        WCGBattleTeamRecOpMgr.instance.onActorOperationComplete(_caster, _operation);
        WCGGGUIWndBattleRecOperationBar.instance.onActorOperationComplete(_caster, _operation);
    }

    public override void onShowResourceInfo(EWCGResourceTipType _tipType, EWCGResouceType _resType, int _value, float _x, float _y, float _z, long _timeline)
    {
        Vector3 _tempV3 = new Vector3();
        _tempV3.x = _x;
        _tempV3.y = _y;
        _tempV3.z = _z;

        // Only GOLD and ROUGH resources show a popup. Other resource types are ignored.
        if (_resType == EWCGResouceType.GOLD || _resType == EWCGResouceType.ROUGH)
        {
            WCGGGUIWndBloodNoOp.instance.showResourceInfo(_tipType, _tempV3, _resType, _value, _timeline);
        }
    }

    public override void showSpeciHurtInfo(EWCGSpecialHurtTipType _tipType, string _showTip, float _x, float _y, float _z)
    {
        Vector3 _tempV3 = new Vector3();
        _tempV3.x = _x;
        _tempV3.y = _y;
        _tempV3.z = _z;
        // A null tip text falls back to the translation key "#*" plus the tip type's enum name.
        // For example, a type named X looks up "#*X". An empty string is not null, so it is shown
        // as given.
        WCGGGUIWndBloodNoOp.instance.showSpecialHurtInfo(_tipType, _tempV3, _showTip == null ? WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + _tipType) : _showTip);
    }

    // 小地图信息.
    public override void showMiniMapNoticeInfo(UnityEngine.Vector3 _worldPos, EWCGMiniMapNoticeType _noticeType)
    {
        // Minimap notices and remarks are dropped when the battle window has no minimap.
        if (WCGGGUIWndBattle.instance.miniMap != null)
        {
            WCGGGUIWndBattle.instance.miniMap.showMiniMapNotice(_worldPos, _noticeType);
        }
    }

    public override void showMiniMapRemarkInfo(long _groupID, UnityEngine.Vector3 _worldPos, EWCGMapRemark _remarkType)
    {
        if (WCGGGUIWndBattle.instance.miniMap != null)
        {
            WCGGGUIWndBattle.instance.miniMap.showMiniMapRemark(_groupID, _worldPos, _remarkType);
        }
    }

    // 显示阵营表情.
    public override void showRaceFaceInfo(int _groupId, long _faceId, WCGRaceRefObj _raceRef)
    {
    }

    public override void showQuickMessageNotice(int _groupId, long _uId, WCGQuickMessageRefObj _messageRef)
    {
    }

    // 通知提示.
    public override void noticeTextInfo(string _info)
    {
        WCGGGUIWndBattleTips.instance.showTextInfo(_info);
    }

    // 气泡通知资源不足.
    public override void noticeResNotEnough(EWCGResouceType _resType)
    {
        // Only gold shortages raise a notice, through the lack-gold callback. SCORE, ROUGH and
        // every other resource type show nothing.
        if (_resType == EWCGResouceType.GOLD)
        {
            noticeResNotEnough();
        }
        else if (_resType == EWCGResouceType.SCORE || _resType == EWCGResouceType.ROUGH)
        {
        }
    }

    public override void noticeBuildingBuildFail(long _buildingActorId)
    {
        WCGGGUIWndBattleBar.instance.BuildingSubWnd.redNoticeBuilding(_buildingActorId);
    }

    public override void noticeResNotEnough()
    {
        // Does nothing when no lack-gold handler is subscribed on the self team's resource
        // manager.
        if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.onLackGold != null)
        {        
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.onLackGold();
        }
    }

    public override void noticePopulationNotEnough()
    {
        // Despite the names, currPopuDiff holds the enabled population cap and maxPopuDiff the
        // full cap.
        Int32 currPopuDiff = (Int32)BattleMgr.SelfTeam.maxEnablePopulation;
        Int32 maxPopuDiff = (Int32)BattleMgr.SelfTeam.maxPopulation;
        string infoContent = string.Empty;

        // Enabled cap below the full cap, for example 40 and 60, shows the surplus message, naming
        // the race's first unit, or an empty name if there is none. Equal caps, for example 60 and
        // 60, show the reached-max text. An enabled cap above the full cap leaves infoContent
        // empty, so no notice appears.
        if (currPopuDiff < maxPopuDiff)
        {
            string raceName = string.Empty;
            WCGRaceRefObj _raceRef = BattleMgr.SelfTeam.RaceObj;
            if (_raceRef != null && _raceRef.race_unit_list.Count > 0)
            {
                var _actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_raceRef.race_unit_list[0]);
                if (_actorRef != null)
                {
                    raceName = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_actorRef.name);
                }
            }
            infoContent = string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*surplus_Population_not_enough"), raceName);
        }
        else if (currPopuDiff == maxPopuDiff)
        {
            infoContent = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*population_reach_max");
        }

        if (infoContent.Length > 0)
        {
            noticeTextInfo(infoContent);
        }
    }

    public override void onRemoveRecOperation(Actor3DRecOpInfo _opInfo)
    {
        // Only the self team's operations are removed from the bar; null entries and entries from
        // other teams are ignored.
        if (_opInfo == null || _opInfo.BattleTeam != _m_sBattleMgr.SelfTeam)
        {
            return;
        }

        WCGGGUIWndBattleRecOperationBar.instance.RemoveOperation(_opInfo);
    }

    public override void onActorOperationCancel(WCGActorLogic _caster, WCGActorOperation _operation)
    {
        WCGGGUIWndBattleRecOperationBar.instance.onActorOperationCancel(_caster, _operation);
        WCGBattleTeamRecOpMgr.instance.onActorOperationCancel(_caster, _operation);
        WCGGGUIWndBattleTechnologyTrees.instance.onActorOperationCancel(_caster, _operation);
    }

    public override void onCameraViewScaleChg(float _cameraViewScale)
    {
    }

    public override _AWCGInput getDefaultInputListener()
    {
        // Each call creates a new listener instance.
        return new LANRARIABattleInputListener();
    }
    #endregion

    /// <summary>
    /// Used by readyBattleData as the visibility test. Nothing is visible before the self team
    /// exists; afterwards a team is visible when it shares view with the self team.
    /// </summary>
    protected bool _judgeCanSee(WCGBattleTeam _team)
    {
        if (BattleMgr.SelfTeam == null)
        {
            return false;
        }

        return WCGBattleCommon.IsShareView(BattleMgr.SelfTeam, _team);
    }

    /// <summary>
    /// Sets the pause state on every driver whose team has the same group id as the given team, not
    /// only the first. Drivers with no team or group are skipped.
    /// </summary>
    public void chgABState(WCGBattleTeam _team, bool _pause)
    {
        if (_m_lAutoBattleList == null || _team == null || _team.GroupObj == null)
        {
            return;
        }

        WCGAutoBattle _autoBattle;
        for (int i = 0; i < _m_lAutoBattleList.Count; ++i)
        {
            _autoBattle = _m_lAutoBattleList[i];
            if (_autoBattle == null || _autoBattle.Team == null || _autoBattle.Team.GroupObj == null)
            {
                continue;
            }

            if (_autoBattle.Team.GroupObj.id == _team.GroupObj.id)
            {
                _autoBattle.Pause = _pause;
            }
        }
    }

    /// <summary>
    /// Only the first driver matching the team's group is re-initialised, because the method
    /// returns once it is handled. The driver is re-initialised with the passed team and the
    /// auto-battle ref for _abID.
    /// </summary>
    public void chgAB(WCGBattleTeam _team, int _abID)
    {
        if (_m_lAutoBattleList == null || _team == null || _team.GroupObj == null)
        {
            return;
        }

        WCGAutoBattle _autoBattle;
        for (int i = 0; i < _m_lAutoBattleList.Count; ++i)
        {
            _autoBattle = _m_lAutoBattleList[i];
            if (_autoBattle == null || _autoBattle.Team == null || _autoBattle.Team.GroupObj == null)
            {
                continue;
            }

            if (_autoBattle.Team.GroupObj.id == _team.GroupObj.id)
            {
                WCGAutoBattleRef _autoBattleRef = BattleMgr.PreloadMgr.GetABRef(_abID);
                
                // When the ref is not loaded yet, it is preloaded and the driver is initialised in
                // the completion callback. The captured _autoBattle stays correct because the
                // method returns straight after scheduling, so no later loop pass reassigns it.
                if (_autoBattleRef == null)
                {
                    // 提前预加载ab
                    BattleMgr.PreloadMgr.PreloadAutoBattleRef(_abID, () =>
                    {
                        _autoBattleRef = BattleMgr.PreloadMgr.GetABRef(_abID);
                        if (_autoBattle.init(_team, _autoBattleRef) == false)
                        {
                            Debug.LogError("chg ab fail ! ab id : " + _abID);
                        }
                    });
                    return;
                }
                
                if (_autoBattle.init(_team, _autoBattleRef) == false)
                {
                    Debug.LogError("chg ab fail ! ab id : " + _abID);
                }
                return;
            }
        }
    }

    ///--------------------------------------------------------------------------------------------
    /// <summary>
    /// 游戏切暂停调用
    /// </summary>
    /// <param name="paused">暂停或者恢复</param>
    public override void OnApplicationPause(bool paused)
    {
        // Pausing does nothing if the manager is not already paused, and then sets
        // _m_bIsDealPause. For example, backgrounding mid-battle pauses and sets the flag, and
        // returning restarts the battle and clears it. If the player had paused first, the flag
        // stays false and the battle stays paused on return.
        if (_m_sBattleMgr == null)
            return;

        if (paused == true)
        {// 游戏暂停.

            // 不是打开设置界面（设置界面不暂停）.
            if (!_m_sBattleMgr.judgeWndEnable(EWCGWndType.BATTLE_MENU))
            {
                if (!_m_sBattleMgr.isPause)
                {
                    _m_bIsDealPause = true;
                    _m_sBattleMgr.Pause();
                }
            }
            else
            {
                // When judgeWndEnable reports the battle menu, the battle is paused the same way
                // and the menu scene is also entered.
                if (!_m_sBattleMgr.isPause)
                {
                    _m_bIsDealPause = true;
                    _m_sBattleMgr.Pause();

                    // 显示设置界面.
                    _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleMenu>.instance.enterScene();
                }
            }
        }
        else
        {// 继续.
            // 没有显示当前操作的界面（在进入设置界面之前，游戏有被暂停，直接返回游戏暂停状态）.
            if (!_m_sBattleMgr.judgeWndEnable(EWCGWndType.BATTLE_MENU))
            {
                // Resume restarts the battle only when this class made the pause and the battle
                // menu is not reported. Otherwise the flag is kept and the battle stays paused.
                if (_m_bIsDealPause)
                {
                    _m_sBattleMgr.Start();
                    _m_bIsDealPause = false;
                }
            }
        }
    }

    protected override void _onShowTimerCheck()
    {
        
    }

}
