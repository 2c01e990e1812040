/*
 * Turns serialized tutorial steps into game actions by sending each one to a handler chosen by its
 * effect type. The manager is a single shared instance that builds a fixed table of handlers once,
 * in its constructor. Each handler is stored in the slot whose index is the integer value of its
 * `effectType`. `dealTutorialEffect` looks up the handler for the step's `effect_type` and passes
 * it the inner payload, the player variable info and the timeline value. Handlers cast that
 * payload to their own info type and then call camera, input, audio, battle, UI-queue or network
 * singletons.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GarvaFen;

public class WCGTutorialEffectDealMgr
{
	/// <summary>
	/// Created when the type initializes; the getter below only builds a new instance if this field
	/// has become null.
	/// </summary>
	static WCGTutorialEffectDealMgr _g_instance = new WCGTutorialEffectDealMgr();

	public static WCGTutorialEffectDealMgr instance
	{
		get
		{
			if (null == _g_instance)
			{
				_g_instance = new WCGTutorialEffectDealMgr();
			}
			return _g_instance;
		}
	}

	private WCGTutorialEffectDealer[]	dealerList;

	public WCGTutorialEffectDealMgr()
	{
		// The table length equals the number of declared enum values, so each effect type's
		// integer value must be below this count to have a slot.
		int l_iEffectTypeNumber = Enum.GetValues(typeof(EWCGTutorialEffectType)).Length;

		dealerList = new WCGTutorialEffectDealer[l_iEffectTypeNumber];

		// Registration order only matters if two dealers report the same `effectType`: the later
		// one overwrites the earlier one in that slot.
		_regDealer(new MoveFocus());
		_regDealer(new MoveFocusImmediately());
		_regDealer(new PlayMusic());
		_regDealer(new SpecialEffect());
		_regDealer(new BeginDragEffect());
		_regDealer(new OnDragEffect());
		_regDealer(new DragDailureEffect());
		_regDealer(new DragSuccessEffect());
		_regDealer(new PutActor());
		_regDealer(new PutHero());
		_regDealer(new PutBuilding());
		_regDealer(new PutActorBuilding());
		_regDealer(new PutHeroBuilding());
		_regDealer(new UseTeamSkill());
		_regDealer(new UseHeroSkill());
		_regDealer(new LockPlayerOperation());
		_regDealer(new UnLockPlayerOperation());
		_regDealer(new MoveFocusToHero());
		_regDealer(new SetTutorialDone());
		_regDealer(new SetTutorialSwitch());
		_regDealer(new TutorialSwitchTeam());
		_regDealer(new EnterPVELevel());
		_regDealer(new UseCard());
		_regDealer(new TutorialTeamAddCard());
		_regDealer(new EnterCustomReady());
		_regDealer(new AddCustomRobot());
		_regDealer(new EnterCustomRoom());
		_regDealer(new PerformOperation());
		_regDealer(new ProduceActor());
		_regDealer(new MoveFocusToOperation());
		_regDealer(new MoveFocusToShareOperation());
		_regDealer(new PerformShareOperation());
		_regDealer(new SetTriggerWithActor());
		_regDealer(new BeginDragScreen());
		_regDealer(new DragScreen());
		_regDealer(new DragScreenEnd());
		_regDealer(new ClickArmsUI());
		_regDealer(new SetScaleCamera());
		_regDealer(new ClickHeroUI());
		_regDealer(new ClickBuildingUI());
		_regDealer(new chgWndViewShowWithType());
		_regDealer(new BattleDoneAndEnterPve());
		_regDealer(new TutorialEffEnterDungeon());
		_regDealer(new TutorialEffReliveHero());
		_regDealer(new TutorialEffOpenEquitableTypeDetail());
		_regDealer(new TutorialEffBeginFightEquitable());
		_regDealer(new TutorialEffOpenMatchingWnd());
		_regDealer(new TutorialEffOpenCasualMatchSucceedWnd());
		_regDealer(new TutorialEffOpenSummonGoodsBuyWnd());
		_regDealer(new TutorialEffConfirmBuyGoods());
		_regDealer(new TutorialEffOpenTeamMember());
		_regDealer(new TutorialEffClientBuyGift());
		_regDealer(new TutorialEffClientUseRemoteEffect());
		_regDealer(new TutorialEffClientGetActRewardEffect());
		_regDealer(new TutorialEffClientDailyTaskReceiveRewardDeal());
		_regDealer(new TutorialEffClientDailyTaskGoToDeal());
		_regDealer(new TutorialEffClientReceiveSummonBookRewardDeal());
		_regDealer(new TutorialEffClientStartSummonBookDeal());
		_regDealer(new TutorialEffClientOpenSummonBookDeal());
		_regDealer(new TutorialEffClientSwitchShopTabDeal());
		_regDealer(new TutorialEffClientOpenCardInfoDeal());
		_regDealer(new TutorialEffClientOpenCardSkillTipDeal());
		_regDealer(new TutorialEffClientOpenRestrainAttackDeal());
		_regDealer(new TutorialEffClientCustomBattleRoomSelectDungeonDeal());
		_regDealer(new TutorialEffectStopSoundDeal());
		_regDealer(new TutorialEffClientStartSummonBookIndexDeal());
		_regDealer(new TutorialEffClientOpenSummonBookIndexDeal());
		_regDealer(new TutorialEffClientEnterRaceChapterDeal());
		_regDealer(new TutorialEffClientTaskAddStarDeal());
		_regDealer(new TutorialEffClientCompleteBattleTaskDeal());
		_regDealer(new ClickHeroSkillDealer());
		_regDealer(new ClickTeamSkillDealer());
		_regDealer(new DealTutorialEffectGroupDealer());
		_regDealer(new DealTutorialEffectGotoURL());
	}

	/// <summary>
	/// A null dealer is ignored; otherwise the dealer's own `effectType` alone decides its slot.
	/// </summary>
	private void _regDealer(WCGTutorialEffectDealer _dealer)
	{
		if (null == _dealer)
		{
			return;
		}
		dealerList[(int)(_dealer.effectType)] = _dealer;
	}

	/// <summary>
	/// A null step is ignored, and a step whose type has no registered handler is logged and
	/// skipped. Only the inner `effectInfo` payload reaches the handler, not the wrapper.
	/// </summary>
	public void dealTutorialEffect(WCGTutorialEffectSerializeInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		if (null == _effectInfo)
		{
			return;
		}
		WCGTutorialEffectDealer l_tDealer = dealerList[(int)(_effectInfo.effect_type)];
		if (null == l_tDealer)
		{
			Debug.LogError("处理器没有注册:" + _effectInfo.effect_type);
			return;
		}
		l_tDealer.DealTutorialEffect(_effectInfo.effectInfo, _varVariableInfo, _timeline);
	}

	/// <summary>
	/// Dispatches every entry in list order with the same variable info and timeline; a null list
	/// does nothing and null entries are skipped by the single-step overload.
	/// </summary>
	public void dealTutorialEffect(List<WCGTutorialEffectSerializeInfo> _effectInfoList, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		if (null == _effectInfoList)
		{
			return;
		}
		for (int i = 0; i < _effectInfoList.Count; ++i)
		{
			dealTutorialEffect(_effectInfoList[i], _varVariableInfo, _timeline);
		}
	}
}


/// <summary>
/// Base for every handler: `effectType` fixes the manager slot it occupies, and
/// `DealTutorialEffect` must cast the generic payload to the info type matching that slot.
/// </summary>
public abstract class WCGTutorialEffectDealer
{
	public abstract EWCGTutorialEffectType effectType
	{
		get;
	}

	public abstract void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline);
}

public class MoveFocus : WCGTutorialEffectDealer
{
	public MoveFocus()
		: base()
	{
	}

	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.MOVE_FOCUS;
		}
	}

	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		// The payload must really be a `WCGTutorialEffectMoveFocus`, because `as` yields null for
		// any other type and `TargetVector` is read below. Unlike `MoveFocusImmediately`, this
		// handler does not send `MOVE_FOCUS_DONE` itself.
		WCGTutorialEffectMoveFocus effectInfo = _effectInfo as WCGTutorialEffectMoveFocus;

		// Bumps the camera's drag serial and locks input before the uniform camera move starts.
		WCGSingleton<WCGBattleCameraControl>.instance.addDragOpSerialize();
		WCGSingleton<WCGNewInputListener>.instance.lockInput();
		WCGSingleton<WCGBattleCameraControl>.instance.MoveFocuUniform(effectInfo.TargetVector);
	}
}

public class MoveFocusImmediately : WCGTutorialEffectDealer
{
	public MoveFocusImmediately()
		: base()
	{
	}

	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.SWITCH_FOCUS_IMMEDIATELY;
		}
	}

	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectMoveFocusImmediately effectInfo = _effectInfo as WCGTutorialEffectMoveFocusImmediately;

		WCGSingleton<WCGBattleCameraControl>.instance.addDragOpSerialize();
		WCGSingleton<WCGNewInputListener>.instance.lockInput();
		// Jumps the view straight to the target, then queues a task that reports `MOVE_FOCUS_DONE`
		// to the tutorial step control instead of sending it inline.
		WCGSingleton<WCGBattleCameraControl>.instance.setViewWorld(effectInfo.TargetVector);

		ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(delegate
		{
			WinMsg.SendMsg(WinMsgType.CONTROL_TUROTIAL_SETP, EWCGTutorialTriggerType.MOVE_FOCUS_DONE);
		}));
	}
}

public class PlayMusic : WCGTutorialEffectDealer
{
	public PlayMusic()
		: base()
	{
	}

	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.PLAY_MUSIC;
		}
	}

	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectPlayMusic effectInfo = _effectInfo as WCGTutorialEffectPlayMusic;

		// Plays the same audio index through both the general and the battle one-shot audio tasks.
		WCGPlayOneAudioMonoTask.dealAction(effectInfo.TargetMusicIndex, null, Vector3.zero);

		WCGBattlePlayOneAudioMonoTask.dealAction(effectInfo.TargetMusicIndex, null, Vector3.zero);
	}
}

public class SpecialEffect: WCGTutorialEffectDealer
{
	public SpecialEffect()
		: base(){
	}
	
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.SPECIAL;
		}
	}

	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectSpecial effectInfo = _effectInfo as WCGTutorialEffectSpecial;
		// Subtypes without a case here fall to `default` and do nothing.
		switch (effectInfo.EffectSpecialType)
		{
		case EWCGTutorialEffectSpecialType.PAUSE_GAME:
			_AWCGGStageBattle.instance.BattleMgr.Pause();
			break;
		case EWCGTutorialEffectSpecialType.RECOVERY_GAME:
			_AWCGGStageBattle.instance.BattleMgr.Start();
			break;
		case EWCGTutorialEffectSpecialType.WIN:
			// WIN and LOSE both act on the local team's camp ID and pass the tutorial timeline as
			// the time of the result.
			_AWCGGStageBattle.instance.BattleMgr.campWin(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.CampID, _timeline);
			break;
		case EWCGTutorialEffectSpecialType.LOSE:
			_AWCGGStageBattle.instance.BattleMgr.campLose(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.CampID, _timeline);
			break;
		case EWCGTutorialEffectSpecialType.REFRESH_DAILY_T:
			// Asks the server for a daily task refresh only once the remaining refresh time is
			// zero or below.
			if (WCGSingleton<WCGTaskMgr>.instance.leftDailyTaskRemainTime <= 0)
			{
				WCGGSClientListener.sendMsgByLog(WCGGSWriter_012_TaskOp.make_007_ReqRefreshTask());
			}
			break;
		case EWCGTutorialEffectSpecialType.GET_DAILY_VIC:
			WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.ReqFetchDailyFirstWinReward();
			break;
		case EWCGTutorialEffectSpecialType.OPEN_SUMMON:
			WCGSingleton<SummonStoneMgr>.instance.openSummon();
			break;
		case EWCGTutorialEffectSpecialType.GUILD_CHECK:
			WCGSingleton<WCGGuildMgr>.instance.reqGuildDailySign();
			break;
		case EWCGTutorialEffectSpecialType.FORCE_CLOSE_LAST_NODE:
			WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNode();
			break;
		case EWCGTutorialEffectSpecialType.DO_UI_ROLL_BACK:
			WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
			break;
		case EWCGTutorialEffectSpecialType.OPEN_ALL_SUM_R:
			WCGGGUIWndSummonOpen.instance.turnAllCard();
			break;
		case EWCGTutorialEffectSpecialType.BATTLE_WIN_CONTINUE:
			// Continues whichever result window is visible, checking the plain one first; if
			// neither is shown, nothing happens.
			if (WCGGGUIWndBattleResult.instance.isShow)
			{
				WCGGGUIWndBattleResult.instance.GoToNextStep();
			}
			else if(WCGGGUIWndBattleResultWithStar.instance.isShow)
			{
				WCGGGUIWndBattleResultWithStar.instance.GoToNextStep();
			}
			break;
		case EWCGTutorialEffectSpecialType.BATTLE_SETTLE_REWARD_TO_MAIN:
			_ATWCGBasicUIScene<WCGGGUISceneBattleSettlement>.instance.ReturnToMain();
			break;
		case EWCGTutorialEffectSpecialType.C_CREATE_CUSTOM_BATTLE_ROOM:
			WCGGGUIWndCustomBattleRoomCreate.instance.createRoom();
			break;
		case EWCGTutorialEffectSpecialType.C_SET_TEAM_DONE:
			WCGGGUIWndTeam.instance.onSetTeamDone();
			break;
		case EWCGTutorialEffectSpecialType.C_REFRESH_CP:
			WCGSingleton<WCGGSubPrefabActionMgr>.instance.refreshAllConditionPrefab();
			// Condition prefabs are refreshed first so that listeners to `ON_REFRESH_CP` see the
			// refreshed state.
			WCGSingleton<WinMsg>.instance.BaseSendMsg(WinMsgType.ON_REFRESH_CP);
			break;
		case EWCGTutorialEffectSpecialType.GET_VERSION_UP_REWARD:
			WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_034_ReqTakeVersionUpReward());
			break;
		case EWCGTutorialEffectSpecialType.C_OPEN_RENAME:
			// Queues three UI nodes in order: main window, own player details, then rename. This
			// opens rename along the same path a player would take.
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainNode());
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueuePlayerSelfDetailsNode());
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueChangePlayerNameNode());
			break;
		case EWCGTutorialEffectSpecialType.C_CANCEL_SEARCH_MATCH:
			// Cancels matching only while the player state machine is in SEARCHING.
			if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state == EWCGUserClientState.SEARCHING)
			{
				WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_003_ReqCancelNormalMatch());
			}
			break;
		case EWCGTutorialEffectSpecialType.C_CHANGE_HEAD_EDGE:
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainNode());
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueuePlayerSelfDetailsNode());
			// Same path as C_OPEN_RENAME, but it ends on the head selection window opened at its
			// border/background tab.
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueSelectHeadNode(EWCGHeadTab.CHANGE_ICON_BGK));
			break;
		case EWCGTutorialEffectSpecialType.C_OPEN_SELECT_RACE:
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSelectRace>.instance.enterScene();
			break;
		case EWCGTutorialEffectSpecialType.C_BACK_MAIN_S:
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainNode());
			break;
		case EWCGTutorialEffectSpecialType.C_REFRESH_ACTIVITY:
			WCGSingleton<WCGActivityMgr>.instance.refreshAll();
			break;
		default:
			break;
		}
	}
}
