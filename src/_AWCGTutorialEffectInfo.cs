/*
 * Base class of the tutorial effect types: each subclass reports its kind through effectType.
 * readEffectInfo maps an EWCGTutorialEffectType to the matching subclass's static readVariable and
 * hands it the argument text that WCGTutorialEffectSerializeInfo split off after the first ':'.
 * WCGTutorialEffectSerializeInfo.effectInfo caches the result. A null from here makes that
 * property throw, whether the type has no case or the subclass rejected its argument.
 */
using System;

[Serializable]
public abstract class _AWCGTutorialEffectInfo
{
	/// <summary>
	/// Each shown subclass returns a fixed value equal to the case in readEffectInfo that builds
	/// it, e.g. WCGTutorialEffectTutorialSwitchTeam returns SWITCH_STAGE_TEAM_SCENE. Keep these
	/// pairs in step when adding an effect.
	/// </summary>
	public abstract EWCGTutorialEffectType effectType { get; }

	/// <summary>
	/// Protected, like the subclass constructors, so effects are created through the readVariable
	/// factories rather than with new from outside.
	/// </summary>
	protected _AWCGTutorialEffectInfo()
	{
	}

	/// <summary>
	/// Dispatches only on _effectType and passes _infoStr unchanged; it is null when the config
	/// entry had no ':' part. Each readVariable decides whether that is acceptable, and any
	/// exception a subclass does not catch propagates to the caller.
	/// </summary>
	public static _AWCGTutorialEffectInfo readEffectInfo(EWCGTutorialEffectType _effectType, string _infoStr)
	{
		switch (_effectType)
		{
		// Case order has no effect on the result, since C# allows each enum value only once as a
		// label, so cases can be regrouped freely.
		case EWCGTutorialEffectType.PLAY_MUSIC:
			return WCGTutorialEffectPlayMusic.readVariable(_infoStr);
		// Each case returns the readVariable result directly, so no case falls through and nothing
		// is post-processed here.
		case EWCGTutorialEffectType.SWITCH_FOCUS_IMMEDIATELY:
			return WCGTutorialEffectMoveFocusImmediately.readVariable(_infoStr);
		case EWCGTutorialEffectType.MOVE_FOCUS:
			return WCGTutorialEffectMoveFocus.readVariable(_infoStr);
		case EWCGTutorialEffectType.SPECIAL:
			return WCGTutorialEffectSpecial.readVariable(_infoStr);
		case EWCGTutorialEffectType.PUT_HERO:
			return WCGTutorialEffectPutHero.readVariable(_infoStr);
		case EWCGTutorialEffectType.PUT_ACTOR:
			return WCGTutorialEffectPutActor.readVariable(_infoStr);
		case EWCGTutorialEffectType.PUT_BUILDING:
			return WCGTutorialEffectPutBuilding.readVariable(_infoStr);
		case EWCGTutorialEffectType.PUT_ACTOR_BUILDING:
			return WCGTutorialEffectPutActorBuilding.readVariable(_infoStr);
		case EWCGTutorialEffectType.PUT_HERO_BUILDING:
			return WCGTutorialEffectPutHeroBuilding.readVariable(_infoStr);
		// The team skill parser needs three ':'-separated fields and returns null with fewer.
		case EWCGTutorialEffectType.USE_TEAM_SKILL:
			return WCGTutorialEffectUseTeamSkill.readVariable(_infoStr);
		// The hero skill parser shares that format but reads a hero id. On a bad number both skill
		// parsers still return the instance with the fields parsed so far.
		case EWCGTutorialEffectType.USE_HERO_SKILL:
			return WCGTutorialEffectUseHeroSkill.readVariable(_infoStr);
		case EWCGTutorialEffectType.BEGIN_DRAG:
			return WCGTutorialEffectBeginDrag.readVariable(_infoStr);
		case EWCGTutorialEffectType.ON_DRAG:
			return WCGTutorialEffectOnDrag.readVariable(_infoStr);
		case EWCGTutorialEffectType.DRAG_FAILURE:
			return WCGTutorialEffectDragFailure.readVariable(_infoStr);
		case EWCGTutorialEffectType.DRAG_SUCCESS:
			return WCGTutorialEffectDragSuccess.readVariable(_infoStr);
		case EWCGTutorialEffectType.LOCK_PLAYER_OPERATION:
			return WCGTutorialEffectLockPlayerOperation.readVariable(_infoStr);
		// Takes no argument, and any string is accepted.
		case EWCGTutorialEffectType.UNLOCK_PLAYER_OPERATION:
			return WCGTutorialEffectUnLockPlayerOperation.readVariable(_infoStr);
		case EWCGTutorialEffectType.MOVE_FOCUS_TO_HERO:
			return WCGTutorialEffectMoveFocusToHero.readVariable(_infoStr);
		case EWCGTutorialEffectType.PERFORM_OPERATION:
			return WCGTutorialEffectPerformOperation.readVariable(_infoStr);
		case EWCGTutorialEffectType.PERFORM_SHARD_OPERATION:
			return WCGTutorialEffectPerformShareOperation.readVariable(_infoStr);
		case EWCGTutorialEffectType.PRODUCE_ACTOR:
			return WCGTutorialEffectProduceActor.readVariable(_infoStr);
		case EWCGTutorialEffectType.SET_TUTORIAL_DONE:
			return WCGTutorialEffectSetTutorialDone.readVariable(_infoStr);
		case EWCGTutorialEffectType.SWITCH_STAGE_SCENE:
			return WCGTutorialEffectSetTutorialSwitch.readVariable(_infoStr);
		// SWITCH_STAGE_TEAM_SCENE, unlike SWITCH_STAGE_SCENE one case above, goes to the
		// team-switch parser, which expects dungeonId:isFight with an optional raceId.
		case EWCGTutorialEffectType.SWITCH_STAGE_TEAM_SCENE:
			return WCGTutorialEffectTutorialSwitchTeam.readVariable(_infoStr);
		case EWCGTutorialEffectType.ENTER_PVE_LEVEL:
			return WCGTutorialEffectEnterLevel.readVariable(_infoStr);
		// USE_CARD reads a single card id that must fit in Int32.
		case EWCGTutorialEffectType.USE_CARD:
			return WCGTutorialEffectTutorialUseCard.readVariable(_infoStr);
		case EWCGTutorialEffectType.ENTER_CUSTOM_READY:
			return WCGTutorialEffectTutorialEnterCustomReady.readVariable(_infoStr);
		case EWCGTutorialEffectType.ADD_CUSTOM_ROBOT:
			return WCGTutorialEffectTutorialAddCustomBobot.readVariable(_infoStr);
		case EWCGTutorialEffectType.ENTER_CUSTOM_ROOM:
			return WCGTutorialEffectTutorialEnterCustomRoom.readVariable(_infoStr);
		case EWCGTutorialEffectType.MOVE_FOCUS_TO_OPERATION_BAR:
			return WCGTutorialEffectMoveFocusToOperationBar.readVariable(_infoStr);
		case EWCGTutorialEffectType.MOVE_FOCUS_TO_SHARE_OPERATION_BAR:
			return WCGTutorialEffectMoveFocusToShareOperationBar.readVariable(_infoStr);
		case EWCGTutorialEffectType.SET_TRIGGER_WITH_ACTOR:
			return WCGTutorialEffectSetTriggerWithActor.readVariable(_infoStr);
		// BATTLE_TEAM_ADD_CARD reads cardId with an optional cardLevel that defaults to 0. A bad
		// number in either field returns null.
		case EWCGTutorialEffectType.BATTLE_TEAM_ADD_CARD:
			return WCGTutorialEffectTutorialTeamAddCard.readVariable(_infoStr);
		case EWCGTutorialEffectType.DRAG_SCREEN:
			return WCGTutorialEffectDragScreen.readVariable(_infoStr);
		case EWCGTutorialEffectType.BEGIN_DRAG_SCREEN:
			return WCGTutorialEffectBeginDragScreen.readVariable(_infoStr);
		case EWCGTutorialEffectType.DEAG_SCREEN_END:
			return WCGTutorialEffectDragScreenEnd.readVariable(_infoStr);
		case EWCGTutorialEffectType.CLICK_ARMS_UI:
			return WCGTutorialEffectClickArmsUI.readVariable(_infoStr);
		case EWCGTutorialEffectType.SCALE_CAMERA:
			return WCGTutorialEffectSetScaleCamera.readVariable(_infoStr);
		case EWCGTutorialEffectType.CLICK_HERO_UI:
			return WCGTutorialEffectClickHeroUI.readVariable(_infoStr);
		case EWCGTutorialEffectType.CLICK_BUILDING_UI:
			return WCGTutorialEffectClickBuildingUI.readVariable(_infoStr);
		case EWCGTutorialEffectType.CHG_UI_EXPLICIT:
			return WCGTutorialEffectChgWndViewWithType.readVariable(_infoStr);
		case EWCGTutorialEffectType.BATTLE_DONE_ENTER:
			return WCGTutorialEffectBattleDoneAndEnterPve.readVariable(_infoStr);
		case EWCGTutorialEffectType.ENTER_DUNGEON:
			return WCGTutorialEffectEnterDungeon.readVariable(_infoStr);
		case EWCGTutorialEffectType.RELIVE_HERO:
			return WCGTutorialEffectReliveHero.readVariable(_infoStr);
		case EWCGTutorialEffectType.OPEN_EQUIT_TYPE_DETAIL:
			return WCGTutorialEffectTutorialOpenEquitArenaTypeDetail.readVariable(_infoStr);
		case EWCGTutorialEffectType.BEGIN_FIGHT_EQUIT_ARENA:
			return WCGTutorialEffectTutorialBeginFightEquitArena.readVariable(_infoStr);
		case EWCGTutorialEffectType.OPEN_MATCHING:
			return WCGTutorialEffectTutorialOpenMatching.readVariable(_infoStr);
		case EWCGTutorialEffectType.OPEN_MATCH_SUCCEED_CASUAL:
			return WCGTutorialEffectTutorialOpenMatchSucceedCasual.readVariable(_infoStr);
		case EWCGTutorialEffectType.C_BUY_GIFT:
			return WCGTutorialEffectClientBuyGift.readVariable(_infoStr);
		case EWCGTutorialEffectType.C_USE_R_EFF:
			return WCGTutorialEffectClientUseRemoteEffect.readVariable(_infoStr);
		// Reads one shop goods id, and a missing or malformed id returns null.
		case EWCGTutorialEffectType.OPEN_SUMMON_GOODS_BUY:
			return WCGTutorialEffectTutorialOpenSummonGoodsBuy.readVariable(_infoStr);
		case EWCGTutorialEffectType.CONFIRM_BUY_GOODS:
			return WCGTutorialEffectTutorialConfirmBuyGoods.readVariable(_infoStr);
		case EWCGTutorialEffectType.C_GET_ACT_REW:
			return WCGTutorialEffectClientGetActRewardEffect.readVariable(_infoStr);
		// A no-argument effect, built regardless of _infoStr.
		case EWCGTutorialEffectType.OPEN_TEAM_MEMBER:
			return WCGTutorialEffectTutorialOpenTeamMember.readVariable(_infoStr);
		case EWCGTutorialEffectType.C_D_TASK_RECEIVE:
			return WCGTutorialEffectDailyTaskReceive.readVariable(_infoStr);
		case EWCGTutorialEffectType.C_D_TASK_GO:
			return WCGTutorialEffectTaskGoTo.readVariable(_infoStr);
		case EWCGTutorialEffectType.C_RECEIVE_SUMMON_REWARD:
			return WCGTutorialEffectReceiveSummonBookReward.readVariable(_infoStr);
		case EWCGTutorialEffectType.C_START_SUMMON_BOOK:
			return WCGTutorialEffectStartSummonBook.readVariable(_infoStr);
		case EWCGTutorialEffectType.C_OPEN_SUMMON_BOOK:
			return WCGTutorialEffectOpenSummonBook.readVariable(_infoStr);
		// Expects an EWCGShopType name, matched case-insensitively.
		case EWCGTutorialEffectType.SWITCH_SHOP_TAB:
			return WCGTutorialEffectTutorialSwitchShopTab.readVariable(_infoStr);
		case EWCGTutorialEffectType.C_OPEN_CARD_INFO:
			return WCGTutorialEffectOpenCardInfo.readVariable(_infoStr);
		case EWCGTutorialEffectType.C_OPEN_CARD_SKILL_TIP:
			return WCGTutorialEffectOpenCardSkillTip.readVariable(_infoStr);
		case EWCGTutorialEffectType.C_OPEN_RESTRAIN_ATTACK:
			return WCGTutorialEffectOpenRestrainAttack.readVariable(_infoStr);
        // Reads one dungeon id, and failures return null.
        case EWCGTutorialEffectType.C_CUSTOM_ROOM_SELECT_DUNGEON:
			return WCGTutorialEffectTutorialCustomBattleRoomSelectDungeon.readVariable(_infoStr);
		case EWCGTutorialEffectType.STOP_MUSIC:
			return WCGTutorialEffectStopMusic.readVariable(_infoStr);
		case EWCGTutorialEffectType.C_START_SUMMON_BOOK_INDEX:
			return WCGTutorialEffectStartSummonBookIndex.readVariable(_infoStr);
		case EWCGTutorialEffectType.C_OPEN_SUMMON_BOOK_INDEX:
			return WCGTutorialEffectOpenSummonBookIndex.readVariable(_infoStr);
		case EWCGTutorialEffectType.C_ENTER_PVE_CHAPTER:
			return WCGTutorialEffectEnterPVEChapter.readVariable(_infoStr);
		case EWCGTutorialEffectType.C_BATTLE_TASK_ADD_STAR:
			return WCGTutorialEffectBattleTaskAddStar.readVariable(_infoStr);
		case EWCGTutorialEffectType.C_COMPLETE_BATTLE_TASK:
			return WCGTutorialEffectCompleteBattleTask.readVariable(_infoStr);
		case EWCGTutorialEffectType.CLICK_HERO_SKILL:
			return WCGTutorialEffectClickHeroSkill.readVariable(_infoStr);
		case EWCGTutorialEffectType.C_CLICK_TEAM_SKILL:
			return WCGTutorialEffectClickTeamSkill.readVariable(_infoStr);
		case EWCGTutorialEffectType.C_DEAL_T_E_G:
			return WCGTutorialEffectDealTutorialEffectGroup.readVariable(_infoStr);
		// The last mapped type: any type without a case falls out of the switch.
		case EWCGTutorialEffectType.C_GOTO_URL:
			return WCGTutorialEffectGotoURL.readVariable(_infoStr);
		}
		// Reached for any enum value not listed above, including a newly added one.
		// WCGTutorialEffectSerializeInfo.effectInfo turns this null into an exception naming the
		// type and argument.
		return null;
	}
}
