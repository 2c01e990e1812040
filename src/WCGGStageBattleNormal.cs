/*
 * Drives a live, networked battle from the room info the server sends. enterBattleStage resolves
 * the dungeon, builds the stage, registers one WCGNormalOpponent per room user and calls
 * enterStage; after the map preloads, _onPreLoadDone readies battle data using _judgeCanSee as the
 * visibility test and queues the battle UI scene. Battle start, either through _afterBeginBattle
 * or from a cached server snapshot, clears the operation record, installs NormalStageOp and may
 * open the AI hosting scene. During play the stage forwards ticks, kills, injuries, operation
 * events and resource notices to the battle windows, handing most UI work to
 * WCGCommonActionMonoTask.dealAction or ALMonoTaskMgr tasks.
 */
using UnityEngine;
using System;
using GarvaFen;
using ZALSALIO.p010_BattleOp;
using ZALSALIO.p002_MatchOp;

// 战场典型场景驱动逻辑
public class WCGGStageBattleNormal : WCGGStageBattleFight {

	/// <summary>
	/// Protected, so callers go through enterBattleStage, which always passes 0 as the battle id.
	/// </summary>
	protected WCGGStageBattleNormal( WCGDungeonRefObj _dungeonRef , long _battleId , int _battleStageLevel , EWCGRoomType _roomType ) : 
		base( _dungeonRef , _battleId , _battleStageLevel , _roomType )
	{
	}

	/// <summary>
	/// Returns null and logs an error when the dungeon id is not in the dungeon map; in that case
	/// no opponents are registered and no stage is entered.
	/// </summary>
	public static WCGGStageBattleNormal enterBattleStage( ZALSALIO_002_010_RetNormalRoomInfo _roomInfo )
	{
        WCGDungeonRefObj dungeonRef = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(_roomInfo.getDungeonId());
		if( dungeonRef == null )
		{
			Debug.LogError( "Can not find dungeon! dungeon id: " + _roomInfo.getDungeonId() );
			return null;
		}

		// The room type arrives as an integer and is cast to EWCGRoomType; the battle stage level
		// is taken from the room info unchanged.
		WCGGStageBattleNormal battleStage = new WCGGStageBattleNormal( dungeonRef , 0 , _roomInfo.getBattleStageLevel() , (EWCGRoomType)_roomInfo.getRoomType() );

        // The preparation window is optional here, so its preload progress refresh only starts
        // when an instance exists.
        if ( WCGGGUIWndBattlePreparation.instance != null )
        {
            WCGGGUIWndBattlePreparation.instance.startRefreshPreLoadProcess();
        }

		// Each user entry becomes one WCGNormalOpponent registered with the battle info, in list
		// order, and all of them are registered before enterStage runs.
		for( int i = 0 ; i < _roomInfo.getUserInfo().Count ; i++ )
		{
			WCGNormalOpponent opponent = new WCGNormalOpponent( battleStage , _roomInfo.getUserInfo()[ i ] );
			battleStage._m_sBattleMgr.BattleInfo.RegPlayer( opponent );
		}

		battleStage.enterStage();

		return battleStage;
	}

	/// <summary>
	/// These flags mark a live network battle: not a replay, no deep fog, not a test battle, actor
	/// checks on, every result panel, the replay button and ping shown, and zero delay time.
	/// </summary>
	public override bool IsReplay
	{ 
		get{ return false; } 
	}

    public override bool IsDeepFog
    {
        get { return false; }
    }

	public override bool IsNetwork
	{ 
		get{ return true; } 
	}

    /// <summary>
    /// 是否测试战斗（游戏设定开关）
    /// </summary>
	public override bool IsTestBattle
	{ 
		get{ return false; } 
	}

	public override bool NeedCheckActor
	{ 
		get{ return true; } 
	}

	public override bool NeedShowResult
	{ 
		get{ return true; } 
	}

	public override bool NeedShowResultGrade
	{ 
		get{ return true; } 
	}

	public override bool NeedShowCamp
	{ 
		get{ return true; } 
	}

	public override bool NeedShowResultReward
	{ 
		get{ return true; } 
	}

    public override bool NeedShowReplayButton
    {
        get { return true; }
    }

    public override bool NeedShowPing
    {
        get { return true; }
    }

	public override int DelayTime
	{ 
		get{ return 0; } 
	}

	/// <summary>
	/// Called every tick; each window singleton is used without a null check, so all of them must
	/// exist for the whole battle.
	/// </summary>
	public override void onTick()
	{
        WCGGGUIWndBattleBar.instance.refreshWnd();
        WCGGGUIWndBloodNoOp.instance.refreshWnd();
        WCGGGUIWndBattleTopBar.instance.RemainingTimeChg();
		WCGGGUIWndBattleRecOperationBar.instance.RefreWnd();
		WCGBattlePlayerOperationRecordMgr.instance.checkBtnInput();
        WCGGGUIWndBattleMenu.instance.refreshSurrenderCDTime();
		WCGGGUIWndBattleTopBar.instance.refreshProgress();
		WCGGGUIWndBattlePlayerDetail.instance.refreshWnd();
        WCGGGUIWndBattleTopBar.instance.updateSystemPowerAndTime();
	}

	/// <summary>
	/// Timer-driven checks: the surrender tip countdown and the teammate perspective view state.
	/// </summary>
	protected override void _onTimerCheck()
	{
        WCGGGUIWndBattleSurrenderTipBar.instance.RemainingTimeChg();
		WCGBattleTeamMatesPerspectiveMgr.instance.checkViewState();
	}

	public override void onConfirmBuilding( WCGActorRefObj _buildingRef, WCGActorLevel _buildingLevel )
	{
		WCGGGUIWndBattleBar.instance.onConfirmBuilding( _buildingRef, _buildingLevel );
	}

	/// <summary>
	/// The preloader reports progress through _processDelegate and calls _onPreLoadDone once the
	/// map is loaded.
	/// </summary>
	protected override void _onTDSCeneLoaded( Action<float> _processDelegate )
	{
		_m_sBattleMgr.PreloadMgr.PreloadMap( _processDelegate, _onPreLoadDone );
	}

	/// <summary>
	/// Shared start-of-battle step for _afterBeginBattle and both cache paths; it clears the
	/// recorded player operations before the new battle's operation state is set.
	/// </summary>
	protected override void _onBeginBattle()
	{
        WCGBattlePlayerOperationRecordMgr.instance.clear();

        SetOperationState(new NormalStageOp());

        // 如果我是AI控制，非智能托管玩家 并且 智能托管界面没有打开 则打开界面
        ALMonoTaskMgr.instance.addMonoTask( ALCommonActionMonoTask.createCommonActionTask( () => {
            // Every link from SelfTeam to Player is null-checked, so a missing team or player
            // simply skips opening the hosting scene; isEntered keeps the scene from being entered
            // a second time.
            if (BattleMgr.SelfTeam != null && BattleMgr.SelfTeam.Player != null && BattleMgr.SelfTeam.Player.IsAiControl && !BattleMgr.SelfTeam.Player.IsAi && !WCGGGUIAddSceneAiHosting.instance.isEntered)
            {
                WCGGGUIAddSceneAiHosting.instance.enterScene();
            }
        }));
	}

	/// <summary>
	/// Runs the shared begin step, then refreshes the battle scene info, the same tail that the two
	/// cache methods use after they set up the battle manager.
	/// </summary>
	protected override void _afterBeginBattle()
	{
		_onBeginBattle();
		WCGGUISceneBattle.instance.refreshSceneInfo();
	}

	/// <summary>
	/// Releasing battle resources only clears the current building selection here.
	/// </summary>
	protected override void _onClearBattleRes()
	{
		WCGSingleton<WCGCreateBuilding>.instance.clearSelect();
	}

    /// <summary>
    /// 根据缓存数据进行快速同步接口
    /// </summary>
    /// <param name="_msg"></param>
	public override void reSyncBattleByCache(ZALSALIO_010_002_CurBattleInfo _msg)
	{
		// Rebuilds battle state from the cached message (using the stage's fog setting), flags the
		// view for reset, starts the battle thread, then runs the shared begin step and refreshes
		// scene info; the state is built before the thread starts.
		_m_sBattleMgr.beginFromBattleInfo(_msg, isFogDisable);
		_m_sBattleMgr.setNeedResetView();
		_m_sBattleMgr.startBattleThread();
		_onBeginBattle();
		WCGGUISceneBattle.instance.refreshSceneInfo();
	}

	/// <summary>
	/// Performs the same sequence as reSyncBattleByCache: build from the message, flag view reset,
	/// start the thread, run the begin step, refresh scene info.
	/// </summary>
	public override void beginBattleByCache( ZALSALIO_010_002_CurBattleInfo _msg )
	{
		_m_sBattleMgr.beginFromBattleInfo( _msg, isFogDisable );
		_m_sBattleMgr.setNeedResetView();

		_m_sBattleMgr.startBattleThread();

		_onBeginBattle();

		WCGGUISceneBattle.instance.refreshSceneInfo();
	}

	/// <summary>
	/// Victory, Defeat and Draw pass the group id and server timeline straight to the battle
	/// manager.
	/// </summary>
	public override void Victory( int _groupId, long _timeline )
	{
		_m_sBattleMgr.Victory( _groupId, _timeline );
	}

	public override void Defeat( int _groupId, long _timeline )
	{
		_m_sBattleMgr.Defeat( _groupId, _timeline );
	}

	public override void Draw( long _timeline )
	{
		_m_sBattleMgr.Draw( _timeline );
	}

	/// <summary>
	/// The teardown work is registered as the loading mist's init delegate, so it runs once the
	/// mist scene initialises rather than immediately.
	/// </summary>
	public override void QuitBattle()
	{
		WCGGGUIAddSceneLoadingMist.instance.enterScene();
		WCGGGUIAddSceneLoadingMist.instance.regInitDelegate(()=>
		                                                    {
			FaceCameraMgr.instance.reset();
            WCGSingleton<WCGNewInputListener>.instance.unlockInput();
			// The operation record is output before it is cleared, so the output sees the full
			// record of this battle.
			WCGBattlePlayerOperationRecordMgr.instance.outPutPlayerOperationInfo();
			WCGBattlePlayerOperationRecordMgr.instance.clear();
			// Leaving the battle UI stage is queued as a mono task, and quitting the mist is
			// scheduled from there as a next-frame task with a delay argument of 3, so the mist
			// stays up while the stage switches.
			ALMonoTaskMgr.instance.addMonoTask( ALCommonActionMonoTask.createCommonActionTask(() =>
			{
				WCGSingleton<WCGGUIQueueMgr>.instance.quitaStageToLastStageDefualt( EWCGUIQueueStageType.BATTLE, true );
				ALMonoTaskMgr.instance.addNextFrameTask( ALFrameDelayActionMonoTask.createCommonActionTask( 3,
				                                                                           WCGGGUIAddSceneLoadingMist.instance.quitScene ) );
			}));
            // Called directly inside the init delegate, not inside the queued task.
            WCGBattleTeamRecOpMgr.instance.resetData();
		});
	}

	/// <summary>
	/// Any manual operation while the self player is under AI control first sends the
	/// leave-AI-control message for the self group, and only then sends the operation itself.
	/// </summary>
	public override void DoPlayerOperation( _AWCGPlayerOperation _operation )
	{
		if (BattleMgr.SelfTeam != null && BattleMgr.SelfTeam.Player != null && BattleMgr.SelfTeam.Player.IsAiControl) {
			// 发送离开AI控制消息
			WCGGSClientListener.sendMsgByLog (WCGGSWriter_010_BattleOp.make_010_040_LeaveBattleAIControl (BattleMgr.SelfTeam.GroupObj.id));
		}
		_operation.Send();
	}

	/// <summary>
	/// Nothing to do locally when the battle ends for this stage.
	/// </summary>
	public override void doLocalBattleEnd()
	{
	}

    /// <summary>
    /// Keeps camera-dependent UI in step with the camera: the minimap view box follows the focus
    /// position, then build drag, skill, remark and hero skill panel positions are refreshed.
    /// </summary>
    public override void onCameraPosChg()
    {
        WCGGGUIWndBattle.instance.SetBattleMiniMapVisualBoxPosV3(WCGCameraController.instance.curFocusPos);

        WCGSingleton<WCGCreateBuilding>.instance.refreshBuildScreenDrag();
        WCGSingleton<WCGUseSkill>.instance.RefreshSkill();
        WCGSingleton<WCGUseMark>.instance.RefreshRemark();
        //客户端刷新主动技能面板
        WCGSingleton<WCGUseHeroSkill>.instance.RefreshSkillPos();
    }

    public override void onEnterBattleUIState( BattleUIState _battleUIState )
    {
    }

    public override void onExitBattleUIState( BattleUIState _battleUIState )
    {
    }

    /// <summary>
    /// A null killer or victim produces no updates at all.
    /// </summary>
    public override void onActorKilled( WCGActorLogic _killer, WCGActorLogic _beHiter )
    {
        if( _killer == null || _beHiter == null )
        {
            return;
        }

        // The kill streak bar and top bar are updated for every kill, before and regardless of the
        // kill_notification check below.
        WCGCommonActionMonoTask.dealAction( () => {

            // 刷新连杀的情况
            WCGGGUIWndBattleTopBar.instance.onActorKill();
            // 刷新连续击杀显示
            WCGGGUIWndBattleContinueKillBar.instance.onActorDie( _killer, _beHiter );
        });

        // Only actors whose reference enables kill_notification go on to produce a warning.
        if( !_beHiter.ActorRef.kill_notification )
        {
            return;
        }

        // The owning players of both teams; if either team has no player the warning is skipped.
        _AWCGOpponent beHiter = _beHiter.BelongTeam.Player;
        _AWCGOpponent caster = _killer.BelongTeam.Player;

        if( beHiter == null || caster == null )
        {
            return;
        }

        // Hero deaths are split by the victim's relation team: the self group or a friend of it
        // shows HERO_DEAD, anything else shows HERO_KILLED. In both, slot 2 of the text array is
        // the victim's player name and slot 3 the translated actor name.
        if( _beHiter.ActorRef.actor_type == EWCGActorType.HERO )
        {
            if( _beHiter.RelationTeam.GroupObj.id == _AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.id || 
                _AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.isFriend( _beHiter.RelationTeam.GroupObj.id ) )
            {
                WCGCommonActionMonoTask.dealAction( () => {
                    WCGGGUIWndBattleWarnings.instance.warningShow( caster.groupObj.id, 
                                                                beHiter.groupObj.id, 
                                                                _killer, 
                                                                _beHiter,
                                                                new string[]{ 
                                                                    string.Empty, 
                                                                    string.Empty, 
                                                                    beHiter.playerName,
                                                                    WCGSingleton<WCGTextTranslate>.instance.getLanguage( _beHiter.ActorRef.name ),
                                                                    string.Empty}, 
                                                                    Vector3.zero, 
                                                                    EWCGEventType.HERO_DEAD,
                                                                    caster.playerName,
                                                                    beHiter.playerName );
                });
            }
            else
            {
                // 击杀敌人
                WCGCommonActionMonoTask.dealAction( () => {
                    WCGGGUIWndBattleWarnings.instance.warningShow( caster.groupObj.id, 
                                                                beHiter.groupObj.id, 
                                                                _killer, 
                                                                _beHiter,
                                                                new string[]{ 
                                                                    string.Empty, 
                                                                    string.Empty, 
                                                                    beHiter.playerName,
                                                                    WCGSingleton<WCGTextTranslate>.instance.getLanguage( _beHiter.ActorRef.name ),
                                                                    string.Empty}, 
                                                                    Vector3.zero, 
                                                                    EWCGEventType.HERO_KILLED,
                                                                    caster.playerName,
                                                                    beHiter.playerName );
                });
            }
        }

        // This is a separate check, not an else branch; normal units show NORMAL_BEKILL with the
        // same text layout, and other actor types show no warning.
        if( _beHiter.ActorRef.actor_type == EWCGActorType.NORMAL )
        {
            WCGCommonActionMonoTask.dealAction( () => {
                WCGGGUIWndBattleWarnings.instance.warningShow( caster.groupObj.id, 
                               beHiter.groupObj.id, 
                               _killer, 
                               _beHiter,
                               new string[]{ 
                                   string.Empty, 
                                   string.Empty, 
                                   beHiter.playerName,
                                   WCGSingleton<WCGTextTranslate>.instance.getLanguage( _beHiter.ActorRef.name ),
                                   string.Empty}, 
                               Vector3.zero, 
                               EWCGEventType.NORMAL_BEKILL,
                               caster.playerName,
                               beHiter.playerName );
            });
        }
    }

    /// <summary>
    /// A null attacker or victim, or either side's team lacking a player, ends the method without a
    /// warning.
    /// </summary>
    public override void onActorInjuried( WCGActorLogic _caster, WCGActorLogic _beHiter )
    {
        if( _caster == null || _beHiter == null )
        {
            return;
        }

        _AWCGOpponent beHiter = _beHiter.BelongTeam.Player;
        _AWCGOpponent caster = _caster.BelongTeam.Player;

        if( beHiter == null )
        {
            return;
        }

        if( caster == null )
        {
            return;
        }

        // Only damage to the self team's ally or friend relation produces a warning; attacks on
        // enemies are ignored.
        if( WCGBattleCommon.IsRelationship( _AWCGGStageBattle.instance.BattleMgr.SelfTeam, _beHiter.RelationTeam, WCGResCommon.WCG_C_RELATION_ALLY_FRIEND ) )
        {
            // 提醒我方受战
            WCGCommonActionMonoTask.dealAction( () => {
                // The event type filter runs inside the deferred action, so only NORMAL or
                // IMPORTANT actors warn; unlike the kill warning, slot 3 of the text array stays
                // empty.
                if( _beHiter.ActorRef.actor_event_type == EWCGActorEventType.NORMAL || 
                    _beHiter.ActorRef.actor_event_type == EWCGActorEventType.IMPORTANT )
                {
                    WCGGGUIWndBattleWarnings.instance.warningShow( caster.groupObj.id, 
                                                                beHiter.groupObj.id, 
                                                                _caster, 
                                                                _beHiter,
                                                                new string[]{ 
                                                                    string.Empty, 
                                                                    string.Empty, 
                                                                    beHiter.playerName,
                                                                    string.Empty,
                                                                    string.Empty}, 
                                                                Vector3.zero, 
                                                                EWCGEventType.ALLY_ATTACKED,
                                                                caster.playerName,
                                                                beHiter.playerName );
                }
            });
        }
    }

    /// <summary>
    /// 接下来有客户端处理的操作(建筑完成、英雄解锁、英雄醒来)
    /// </summary>
    /// <param name="_caster"></param>
    /// <param name="_operation"></param>
    public override void onActorOperationComplete( WCGActorLogic _caster, WCGActorOperation _operation )
    {
        // A null operation is ignored entirely, including the manager and window updates below.
        if (_operation == null) {
            return;
        }

        // Notices and audio only play for actors whose relation team is the self team.
        if( _caster != null &&
            _caster.RelationTeam == _AWCGGStageBattle.instance.BattleMgr.SelfTeam )
        {
            //只有英雄才播放此飘字
            if (_caster.ActorRef.actor_unit_type == EWCGActorUnitType.HEROBUILDING)
            {
                // 英雄3d飘字
                WCGCommonActionMonoTask.dealAction(() =>
                {
                    // Hero-building actors show HERO_UNLOCKED with the translated actor name in
                    // slot 2; the player name falls back to empty when the team has no player.
                    WCGGGUIWndBattleWarnings.instance.warningShow(_caster.BelongTeam.GroupObj.id,
                                                                     0,
                                                                     _caster,
                                                                     null,
                                                                     new string[]{
                                                                        string.Empty,
                                                                        string.Empty,
                                                                        WCGSingleton<WCGTextTranslate>.instance.getLanguage(_caster.ActorRef.name),
                                                                        string.Empty,
                                                                        string.Empty},
                                                                    Vector3.zero,
                                                                     EWCGEventType.HERO_UNLOCKED,
                                                                    _caster.BelongTeam.Player == null ? string.Empty : _caster.BelongTeam.Player.playerName,
                                                                     string.Empty);
                });
            }

            // Operations with build_end_notiece set show a BUILDING_3DOPERATION warning whose slot
            // 4 holds the translated operation_introduce, and the operation itself is passed
            // along.
            WCGCommonActionMonoTask.dealAction(() => {
                if (_operation != null && _operation.build_end_notiece) {
                    WCGGGUIWndBattleWarnings.instance.warningShow(_caster.BelongTeam.GroupObj.id,
                                                                     0,
                                                                     _caster,
                                                                     null,
                                                                     new string[]{
                                            string.Empty,
                                            string.Empty,
                                            WCGSingleton<WCGTextTranslate>.instance.getLanguage(_caster.ActorRef.name),
                                            string.Empty,
                                            WCGSingleton<WCGTextTranslate>.instance.getLanguage(_operation.operation_introduce)},
                                             Vector3.zero,
                                                                     EWCGEventType.BUILDING_3DOPERATION,
                                                                    _caster.BelongTeam.Player == null ? string.Empty : _caster.BelongTeam.Player.playerName,
                                                                     string.Empty,
                                                                    _operation);
                }
            });

            // An audio id of 0 means no completion sound; otherwise it plays with a null second
            // argument at the origin.
            if( _operation.done_play_audio_id != 0 )
            {
                WCGBattlePlayOneAudioMonoTask.dealAction( _operation.done_play_audio_id, null, new Vector3( 0, 0, 0 ) );
            }
        }
        // Runs after the notices with the same self-team condition; the tech tree, the team
        // operation manager and the operation bar are each told about the completed operation.
        if( _caster != null &&
            _caster.RelationTeam == _AWCGGStageBattle.instance.BattleMgr.SelfTeam )
        {
            WCGGGUIWndBattleTechnologyTrees.instance.onActorOperationComplete( _caster, _operation );
            WCGBattleTeamRecOpMgr.instance.onActorOperationComplete( _caster, _operation );
            WCGGGUIWndBattleRecOperationBar.instance.onActorOperationComplete( _caster, _operation );
        }
    }

    /// <summary>
    /// 显示更多种族信息，比如种族头像等信息
    /// </summary>
    /// <param name="_groupId"></param>
    /// <param name="_faceId"></param>
    /// <param name="_raceRef"></param>
    public override void showRaceFaceInfo(int _groupId, long _faceId, WCGRaceRefObj _raceRef)
    {
        // The game setting can switch off incoming race face displays entirely.
        if (WCGGameSetting.instance.disableFaceReceived)
            return;

        WCGSingleton<WCGGGUIAddSceneBattleRaceFace>.instance.showAddFaceObj(_groupId, _faceId, _raceRef);
    }

    /// <summary>
    /// 显示队友自定义的快捷语音
    /// </summary>
    public override void showQuickMessageNotice(int _groupId, long _uId, WCGQuickMessageRefObj _messageRef)
    {
        // Quick messages from groups that are not friends of the self group are dropped.
        if (!(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.isFriend(_groupId)))
            return;

        // A sender id with no registered player is ignored.
        _AWCGOpponent battleOpponent = _m_sBattleMgr.BattleInfo.GetPlayer(_uId);
        if (battleOpponent == null)
            return;

        WCGGGUIWndBattleQuickMessageNotice.instance.addNewNotice(battleOpponent, _messageRef);
    }

	public override void noticeTextInfo( string _info )
	{
		WCGGGUIWndBattleTips.instance.showTextInfo( _info );
	}

    /// <summary>
    /// Only GOLD produces output: a translated text notice, then the lack-of-gold callback through
    /// noticeResNotEnough(); SCORE and ROUGH do nothing here.
    /// </summary>
    public override void noticeResNotEnough(EWCGResouceType _resType)
    {
        if (_resType == EWCGResouceType.GOLD)
        {
            this.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*LACKGOLD"));
            this.noticeResNotEnough();
        }
        else if (_resType == EWCGResouceType.SCORE)
        {
        }
        else if (_resType == EWCGResouceType.ROUGH)
        {
        }
    }

    public override void noticeBuildingBuildFail( long _buildingActorId )
    {
        WCGGGUIWndBattleBar.instance.BuildingSubWnd.redNoticeBuilding(_buildingActorId);
    }

	/// <summary>
	/// Invokes the self team's onLackGold delegate only when something is subscribed to it.
	/// </summary>
	public override void noticeResNotEnough()
	{
        if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.onLackGold != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.onLackGold();
        }
	}

    /// <summary>
    /// Both population values are truncated to int before comparing. For example, enabled 40
    /// against maximum 60 shows the surplus text, 60 against 60 shows the reached-maximum text, and
    /// 70 against 60 leaves the notice empty so nothing is shown.
    /// </summary>
    public override void noticePopulationNotEnough()
    {
        int calcPopulation = (int)(BattleMgr.SelfTeam.maxEnablePopulation);
        int maxPopulation = (int)(BattleMgr.SelfTeam.maxPopulation);
        string notice = string.Empty;
        if (calcPopulation < maxPopulation)
        {
            notice = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*surplus_Population_not_enough");
        }
        else if(calcPopulation == maxPopulation){
            notice = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*population_reach_max");
        }

        if (notice.Length > 0)
        {
            noticeTextInfo(notice);
        }
    }

	/// <summary>
	/// 清理掉将要清理掉的作用的选择框.
	/// </summary>
	/// <param name="_opInfo">Op info.</param>
	public override void onRemoveRecOperation( Actor3DRecOpInfo _opInfo )
	{
        // The cast to object makes this a reference comparison, so only operation infos belonging
        // to this battle's own team are removed from the operation bar.
        if (_opInfo == null || _opInfo.BattleTeam != (object)_m_sBattleMgr.SelfTeam)
        {
            return;
        }
		WCGGGUIWndBattleRecOperationBar.instance.RemoveOperation( _opInfo );
	}

    /// <summary>
    /// A cancelled operation is forwarded to the operation bar, the team operation manager and the
    /// tech tree, in that order.
    /// </summary>
    public override void onActorOperationCancel( WCGActorLogic _caster, WCGActorOperation _operation )
    {
		WCGGGUIWndBattleRecOperationBar.instance.onActorOperationCancel( _caster, _operation );
        WCGBattleTeamRecOpMgr.instance.onActorOperationCancel( _caster, _operation );
        WCGGGUIWndBattleTechnologyTrees.instance.onActorOperationCancel( _caster, _operation );
    }

	/// <summary>
	/// Runs when map preloading finishes: battle data is readied with _judgeCanSee deciding visible
	/// teams, the race face scene is entered and the battle scene node is queued.
	/// </summary>
	public override void _onPreLoadDone()
	{
		readyBattleData( _judgeCanSee );

		WCGSingleton<WCGGGUIAddSceneBattleRaceFace>.instance.enterScene();

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode( new WCGGUISceneQueueBattleNode() );

        // Init delegates are registered in order: blood window scaling by the camera's inverse
        // proportion first, then setStageInited.
        WCGGUISceneBattle.instance.regInitDelegate(() => {
            
            WCGGGUIWndBlood.instance.scaleCreateBuildingOpWnd( WCGCameraController.instance.inverseProportion );
            WCGGGUIWndBloodNoOp.instance.scaleWnd( WCGCameraController.instance.inverseProportion );
        } );

		WCGGUISceneBattle.instance.regInitDelegate( setStageInited );
	}

    /// <summary>
    /// Each call creates a new input listener instance.
    /// </summary>
    public override _AWCGInput getDefaultInputListener()
    {
        return new LANRARIABattleInputListener();
    }

    /// <summary>
    /// Returns false while there is no self team; otherwise a team is visible when it shares view
    /// with the self team.
    /// </summary>
    protected bool _judgeCanSee( WCGBattleTeam _team )
    {
        if( BattleMgr.SelfTeam == null )
        {
            return false;
        }

        return WCGBattleCommon.IsShareView( BattleMgr.SelfTeam, _team );
    }

    public override void OnApplicationPause(bool paused)
    {

    }

    /// <summary>
    /// Timer check for the continuous kill bar display.
    /// </summary>
    protected override void _onShowTimerCheck()
    {
        WCGGGUIWndBattleContinueKillBar.instance.onTimeCheck();
    }
}
