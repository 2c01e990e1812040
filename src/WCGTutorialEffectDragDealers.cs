/*
 * Tutorial effects that drive the battle and menu screens as though the player had acted, each
 * class handling one effect type named by its effectType property. DealTutorialEffect casts the
 * generic effect info to its own concrete type and forwards that type's fields to singletons such
 * as the battle bar window, the battle-interaction service, the UI queue and the custom-battle
 * manager. The four drag dealers follow one pattern: begin, move, fail or succeed. Each picks the
 * target window from EffectDragType and takes the pointer position from the current tutorial
 * window's DragPos. LockPlayerOperation and UnLockPlayerOperation swap the input listener, and
 * EnterCustomReady raises the dummy-room flag that EnterPVELevel lowers again.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;
/// <summary>
/// Starts a simulated drag on one of six kinds of battle UI target, chosen by the effect's
/// EffectDragType.
/// </summary>
public class BeginDragEffect : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.BEGIN_DRAG;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		// The effect info is expected to be a WCGTutorialEffectBeginDrag. EffectDragType selects
		// the window and TargetID selects the item inside it.
		WCGTutorialEffectBeginDrag wcgtutorialEffectBeginDrag = _effectInfo as WCGTutorialEffectBeginDrag;
		// The checks are separate ifs, but each compares against a different enum constant, so at
		// most one branch runs and an unlisted drag type does nothing. Every branch uses the
		// tutorial window's DragPos as the pointer position.
		if (wcgtutorialEffectBeginDrag.EffectDragType == EWCGTutorialEffectDragWndType.ARM)
		{
			WCGGGUIWndBattleBar.instance.ArmsSubWnd.onBeginDragItem(wcgtutorialEffectBeginDrag.TargetID, _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
		if (wcgtutorialEffectBeginDrag.EffectDragType == EWCGTutorialEffectDragWndType.BUILDING)
		{
			WCGGGUIWndBattleBar.instance.BuildingSubWnd.onBeginDragItem(wcgtutorialEffectBeginDrag.TargetID, _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
		if (wcgtutorialEffectBeginDrag.EffectDragType == EWCGTutorialEffectDragWndType.SPECIAL_BUILD)
		{
			WCGGGUIWndBattleBar.instance.SpecialSubWnd.onBeginDragItem(wcgtutorialEffectBeginDrag.TargetID, _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
		if (wcgtutorialEffectBeginDrag.EffectDragType == EWCGTutorialEffectDragWndType.HERO)
		{
			WCGGGUIWndBattleBar.instance.HeroSubWnd.onBeginDragItem(wcgtutorialEffectBeginDrag.TargetID, _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
		if (wcgtutorialEffectBeginDrag.EffectDragType == EWCGTutorialEffectDragWndType.HERO_SKILL)
		{
			// For a hero skill, TargetID is widened to long to find the first actor with that id
			// in the player's own team. The drag starts on that actor's skill release grid, which
			// takes only the position because the grid already belongs to one actor.
			_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor((long)wcgtutorialEffectBeginDrag.TargetID).ActorView.actorSkillReleaseGrid.onBeginDragItem(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
		if (wcgtutorialEffectBeginDrag.EffectDragType == EWCGTutorialEffectDragWndType.TEAM_SKILL)
		{
			// A team skill is looked up by TargetID in the own team's skill manager, and the
			// battle bar itself starts the drag for it.
			WCGGGUIWndBattleBar.instance.onBeginDragTeamSkillItem(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.SkillMgr.GetSkill(wcgtutorialEffectBeginDrag.TargetID), _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
	}
}
/// <summary>
/// Moves a simulated drag already in progress, calling the onDragItem or onDragTeamSkill
/// counterpart of each call BeginDragEffect makes, with the same target selection.
/// </summary>
public class OnDragEffect : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.ON_DRAG;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectOnDrag wcgtutorialEffectOnDrag = _effectInfo as WCGTutorialEffectOnDrag;
		if (wcgtutorialEffectOnDrag.EffectDragType == EWCGTutorialEffectDragWndType.ARM)
		{
			WCGGGUIWndBattleBar.instance.ArmsSubWnd.onDragItem(wcgtutorialEffectOnDrag.TargetID, _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
		if (wcgtutorialEffectOnDrag.EffectDragType == EWCGTutorialEffectDragWndType.BUILDING)
		{
			WCGGGUIWndBattleBar.instance.BuildingSubWnd.onDragItem(wcgtutorialEffectOnDrag.TargetID, _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
		if (wcgtutorialEffectOnDrag.EffectDragType == EWCGTutorialEffectDragWndType.SPECIAL_BUILD)
		{
			WCGGGUIWndBattleBar.instance.SpecialSubWnd.onDragItem(wcgtutorialEffectOnDrag.TargetID, _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
		if (wcgtutorialEffectOnDrag.EffectDragType == EWCGTutorialEffectDragWndType.HERO)
		{
			WCGGGUIWndBattleBar.instance.HeroSubWnd.onDragItem(wcgtutorialEffectOnDrag.TargetID, _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
		if (wcgtutorialEffectOnDrag.EffectDragType == EWCGTutorialEffectDragWndType.HERO_SKILL)
		{
			// The hero-skill branch resolves the actor first so that the chain below can be
			// checked one link at a time.
			WCGActorLogic firstActor = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor((long)wcgtutorialEffectOnDrag.TargetID);
			// A missing actor, actor view or release grid ends the method quietly with no drag
			// update.
			if (firstActor == null || firstActor.ActorView == null || firstActor.ActorView.actorSkillReleaseGrid == null)
			{
				return;
			}
			// The tutorial window supplies DragPos, so without it there is no position to report
			// and the step is skipped.
			if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd == null)
			{
				return;
			}
			firstActor.ActorView.actorSkillReleaseGrid.onDragItem(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
		if (wcgtutorialEffectOnDrag.EffectDragType == EWCGTutorialEffectDragWndType.TEAM_SKILL)
		{
			WCGGGUIWndBattleBar.instance.onDragTeamSkill(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.SkillMgr.GetSkill(wcgtutorialEffectOnDrag.TargetID), _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
	}
}
/// <summary>
/// Ends a simulated drag as a failure. The four item windows get dragFail with the item id and
/// position, and team skills go through the battle bar.
/// </summary>
public class DragDailureEffect : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.DRAG_FAILURE;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectDragFailure wcgtutorialEffectDragFailure = _effectInfo as WCGTutorialEffectDragFailure;
		if (wcgtutorialEffectDragFailure.EffectDragType == EWCGTutorialEffectDragWndType.ARM)
		{
			WCGGGUIWndBattleBar.instance.ArmsSubWnd.dragFail(wcgtutorialEffectDragFailure.TargetID, _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
		if (wcgtutorialEffectDragFailure.EffectDragType == EWCGTutorialEffectDragWndType.BUILDING)
		{
			WCGGGUIWndBattleBar.instance.BuildingSubWnd.dragFail(wcgtutorialEffectDragFailure.TargetID, _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
		if (wcgtutorialEffectDragFailure.EffectDragType == EWCGTutorialEffectDragWndType.SPECIAL_BUILD)
		{
			WCGGGUIWndBattleBar.instance.SpecialSubWnd.dragFail(wcgtutorialEffectDragFailure.TargetID, _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
		if (wcgtutorialEffectDragFailure.EffectDragType == EWCGTutorialEffectDragWndType.HERO)
		{
			WCGGGUIWndBattleBar.instance.HeroSubWnd.dragFail(wcgtutorialEffectDragFailure.TargetID, _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
		if (wcgtutorialEffectDragFailure.EffectDragType == EWCGTutorialEffectDragWndType.HERO_SKILL)
		{
			// A failed hero-skill drag is not sent to the release grid. The skill-use singleton
			// cancels it for the team's first actor with that id, and DragPos is not read.
			WCGSingleton<WCGUseHeroSkill>.instance.cancelUseSkill(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor((long)wcgtutorialEffectDragFailure.TargetID));
		}
		if (wcgtutorialEffectDragFailure.EffectDragType == EWCGTutorialEffectDragWndType.TEAM_SKILL)
		{
			WCGGGUIWndBattleBar.instance.teamSkilldragFail(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.SkillMgr.GetSkill(wcgtutorialEffectDragFailure.TargetID), _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
	}
}
/// <summary>
/// Ends a simulated drag as a success, calling dragEnd on the matching window so the dragged item
/// is placed at DragPos.
/// </summary>
public class DragSuccessEffect : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.DRAG_SUCCESS;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectDragSuccess wcgtutorialEffectDragSuccess = _effectInfo as WCGTutorialEffectDragSuccess;
		if (wcgtutorialEffectDragSuccess.EffectDragType == EWCGTutorialEffectDragWndType.ARM)
		{
			WCGGGUIWndBattleBar.instance.ArmsSubWnd.dragEnd(wcgtutorialEffectDragSuccess.TargetID, _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
		if (wcgtutorialEffectDragSuccess.EffectDragType == EWCGTutorialEffectDragWndType.BUILDING)
		{
			WCGGGUIWndBattleBar.instance.BuildingSubWnd.dragEnd(wcgtutorialEffectDragSuccess.TargetID, _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
		if (wcgtutorialEffectDragSuccess.EffectDragType == EWCGTutorialEffectDragWndType.SPECIAL_BUILD)
		{
			WCGGGUIWndBattleBar.instance.SpecialSubWnd.dragEnd(wcgtutorialEffectDragSuccess.TargetID, _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
		if (wcgtutorialEffectDragSuccess.EffectDragType == EWCGTutorialEffectDragWndType.HERO)
		{
			WCGGGUIWndBattleBar.instance.HeroSubWnd.dragEnd(wcgtutorialEffectDragSuccess.TargetID, _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
		if (wcgtutorialEffectDragSuccess.EffectDragType == EWCGTutorialEffectDragWndType.HERO_SKILL)
		{
			// ConfirmUse takes no arguments. It confirms whatever hero skill the skill-use
			// singleton is holding, so neither TargetID nor DragPos is read in this branch.
			WCGSingleton<WCGUseHeroSkill>.instance.ConfirmUse();
		}
		if (wcgtutorialEffectDragSuccess.EffectDragType == EWCGTutorialEffectDragWndType.TEAM_SKILL)
		{
			WCGGGUIWndBattleBar.instance.teamSKilldragEnd(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.SkillMgr.GetSkill(wcgtutorialEffectDragSuccess.TargetID), _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.CurtutorialWnd.DragPos);
		}
	}
}
/// <summary>
/// Places units of a given actor type on the map for the player's own team, at the level and count
/// the effect gives.
/// </summary>
public class PutActor : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.PUT_ACTOR;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectPutActor wcgtutorialEffectPutActor = _effectInfo as WCGTutorialEffectPutActor;
		// The actor id is checked against the reference data first. If it is unknown, nothing is
		// placed and the selection is left alone.
		WCGActorRefObj @ref = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(wcgtutorialEffectPutActor.ActorID);
		if (@ref == null)
		{
			return;
		}
		// PutNum -1 means "use what the card producer holds". For example, PutNum 3 places 3
		// units, while -1 with CardProduceViewHaveCount returning 5 places 5.
		WCGSingleton<WCGBattleInteract>.instance.PutActor(wcgtutorialEffectPutActor.MapPos, @ref, wcgtutorialEffectPutActor.Level, _AWCGGStageBattle.instance.BattleMgr.SelfTeam, (wcgtutorialEffectPutActor.PutNum != -1) ? wcgtutorialEffectPutActor.PutNum : _AWCGGStageBattle.instance.BattleMgr.SelfTeam.CardMgr.CardProduceViewHaveCount(wcgtutorialEffectPutActor.ActorID));
		// Only when the whole held count was used does the arms window drop its current selection.
		// An explicit PutNum keeps the item selected.
		if (wcgtutorialEffectPutActor.PutNum == -1)
		{
			WCGGGUIWndBattleBar.instance.ArmsSubWnd.deselectItem();
		}
	}
}
/// <summary>
/// Selects an arms item on the battle bar as though the player had clicked it.
/// </summary>
public class ClickArmsUI : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.CLICK_ARMS_UI;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectClickArmsUI wcgtutorialEffectClickArmsUI = _effectInfo as WCGTutorialEffectClickArmsUI;
		// The arms window finds its item by actor reference id, and the battle bar then marks that
		// item as the selected actor.
		WCGGGUIWndBattleBar.instance.setSelectActor(WCGGGUIWndBattleBar.instance.ArmsSubWnd.getItemWithActorRef(wcgtutorialEffectClickArmsUI.ActorID));
	}
}
public class ClickHeroUI : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.CLICK_HERO_UI;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectClickHeroUI wcgtutorialEffectClickHeroUI = _effectInfo as WCGTutorialEffectClickHeroUI;
		// The hero id is widened to long, as hero lookups elsewhere in this code expect.
		WCGGGUIWndBattleBar.instance.setSelectHero((long)wcgtutorialEffectClickHeroUI.HeroID);
	}
}
public class ClickBuildingUI : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.CLICK_BUILDING_UI;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectClickBuildingUI wcgtutorialEffectClickBuildingUI = _effectInfo as WCGTutorialEffectClickBuildingUI;
		// Besides the building id, the effect carries an OperationType that is passed through to
		// the building selection.
		WCGGGUIWndBattleBar.instance.setSelectBuilding((long)wcgtutorialEffectClickBuildingUI.BuildingID, wcgtutorialEffectClickBuildingUI.OperationType);
	}
}
/// <summary>
/// Places a hero on the map for the own team and then clears the hero selection.
/// </summary>
public class PutHero : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.PUT_HERO;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectPutHero wcgtutorialEffectPutHero = _effectInfo as WCGTutorialEffectPutHero;
		// The hero is placed first and the selection is cleared afterwards with null, so the bar
		// no longer shows a pending hero.
		WCGSingleton<WCGBattleInteract>.instance.PutHero(wcgtutorialEffectPutHero.MapPos, (long)wcgtutorialEffectPutHero.HeroID, _AWCGGStageBattle.instance.BattleMgr.SelfTeam);
		WCGGGUIWndBattleBar.instance.setSelectHero(null);
	}
}
public class PutBuilding : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.PUT_BUILDING;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectPutBuilding wcgtutorialEffectPutBuilding = _effectInfo as WCGTutorialEffectPutBuilding;
		// The building comes from the own team's card producer for this actor id. With no producer
		// the method returns and the selection is kept.
		WCGActorCardMgr.CardProduce cardProduce = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.CardMgr.GetProduce(wcgtutorialEffectPutBuilding.ActorID);
		if (cardProduce == null)
		{
			return;
		}
		// Data, both level values and the team all come from the producer, so the effect only has
		// to supply the map position.
		WCGSingleton<WCGBattleInteract>.instance.CreateBuilding(wcgtutorialEffectPutBuilding.MapPos, cardProduce.ActorData, cardProduce.level, cardProduce.ActorLevel, _AWCGGStageBattle.instance.BattleMgr.SelfTeam);
		WCGGGUIWndBattleBar.instance.setSelectBuilding(null);
	}
}
/// <summary>
/// Places a building that produces actors, using the producer's prime-building reference and level
/// info.
/// </summary>
public class PutActorBuilding : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.PUT_ACTOR_BUILDING;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectPutActorBuilding wcgtutorialEffectPutActorBuilding = _effectInfo as WCGTutorialEffectPutActorBuilding;
		WCGActorCardMgr.CardProduce cardProduce = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.CardMgr.GetProduce(wcgtutorialEffectPutActorBuilding.ActorID);
		if (cardProduce == null)
		{
			return;
		}
		// Producers that name a condition actor or a condition prime actor are skipped. Only
		// unconditioned producers are built here.
		if (cardProduce.ConditionActor != null || cardProduce.ConditionPrimeActor != null)
		{
			return;
		}
		// Only the actor id of the producer's data is passed, together with the prime building
		// reference, the level and its level info. Afterwards the building selection is cleared as
		// in PutBuilding.
		WCGSingleton<WCGBattleInteract>.instance.CreateActorBuilding(wcgtutorialEffectPutActorBuilding.MapPos, cardProduce.ActorData.id, cardProduce.conditionPrimeBuildingRef, cardProduce.level, cardProduce.conditionPrimeBuildingLevelInfo, _AWCGGStageBattle.instance.BattleMgr.SelfTeam);
		WCGGGUIWndBattleBar.instance.setSelectBuilding(null);
	}
}
public class PutHeroBuilding : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.PUT_HERO_BUILDING;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectPutHeroBuilding wcgtutorialEffectPutHeroBuilding = _effectInfo as WCGTutorialEffectPutHeroBuilding;
		// Hero buildings use the own team's hero info for the id rather than a card producer.
		WCGActorHeroMgr.WCGActorHeroInfo actorHeroInfo = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.heroMgr.getActorHeroInfo(wcgtutorialEffectPutHeroBuilding.ActorID);
		if (actorHeroInfo == null)
		{
			return;
		}
		// As in PutActorBuilding, hero info with a condition or a premise set is not built.
		if (actorHeroInfo.condition != null || actorHeroInfo.premise != null)
		{
			return;
		}
		// The whole hero info goes to CreateHeroBuilding along with its own prime-building fields
		// and level.
		WCGSingleton<WCGBattleInteract>.instance.CreateHeroBuilding(wcgtutorialEffectPutHeroBuilding.MapPos, actorHeroInfo, actorHeroInfo.conditionPrimeBuildingRef, actorHeroInfo.level, actorHeroInfo.conditionPrimeBuildingLevelInfo, _AWCGGStageBattle.instance.BattleMgr.SelfTeam);
		WCGGGUIWndBattleBar.instance.setSelectBuilding(null);
	}
}
public class UseTeamSkill : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.USE_TEAM_SKILL;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectUseTeamSkill wcgtutorialEffectUseTeamSkill = _effectInfo as WCGTutorialEffectUseTeamSkill;
		// The team skill is resolved by SkillID from the own team's skill manager and cast at
		// MapPos through the battle-interaction singleton.
		WCGSingleton<WCGBattleInteract>.instance.UseTeamSkill(_AWCGGStageBattle.instance.BattleMgr.SelfTeam, _AWCGGStageBattle.instance.BattleMgr.SelfTeam.SkillMgr.GetSkill(wcgtutorialEffectUseTeamSkill.SkillID), wcgtutorialEffectUseTeamSkill.MapPos);
	}
}
public class UseHeroSkill : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.USE_HERO_SKILL;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectUseHeroSkill wcgtutorialEffectUseHeroSkill = _effectInfo as WCGTutorialEffectUseHeroSkill;
		// The hero must exist in the own team and have a live actor, because the skill to cast
		// comes from that actor's skill manager.
		WCGActorHeroMgr.WCGActorHeroInfo actorHeroInfo = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.heroMgr.getActorHeroInfo(wcgtutorialEffectUseHeroSkill.HeroID);
		if (actorHeroInfo == null || actorHeroInfo.actorLogic == null)
		{
			return;
		}
		// Whichever skill getCanUseSkillInfo returns is cast. The effect names the hero, not a
		// particular skill.
		WCGSingleton<WCGBattleInteract>.instance.UseHeroSkill(_AWCGGStageBattle.instance.BattleMgr.SelfTeam, actorHeroInfo.actorLogic.SkillMgr.getCanUseSkillInfo(), wcgtutorialEffectUseHeroSkill.MapPos);
	}
}
public class LockPlayerOperation : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.LOCK_PLAYER_OPERATION;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		// Player input is blocked by installing a lock listener as the active input object.
		// UnLockPlayerOperation reverses this.
		WCGSingleton<WCGNewInputListener>.instance.setInputObj(new WCGLockControllInputListener());
		// The minimap may be absent. When it exists, its own lock flag is raised too, because it
		// is not covered by the input listener swap.
		if (WCGGGUIWndBattle.instance.miniMap != null)
		{
			WCGGGUIWndBattle.instance.miniMap.LockOperation = true;
		}
	}
}
public class SetTutorialDone : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.SET_TUTORIAL_DONE;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectSetTutorialDone wcgtutorialEffectSetTutorialDone = _effectInfo as WCGTutorialEffectSetTutorialDone;
		// Unlike most dealers here, this one checks the cast. An effect of the wrong type is
		// ignored instead of being dereferenced.
		if (wcgtutorialEffectSetTutorialDone != null)
		{
			// Every id in tutorialIdList is handed to the out-of-combat tutorial manager in one
			// call.
			WCGSingleton<WCGOutCombatTutorialMgr>.instance.setTutorialDone(wcgtutorialEffectSetTutorialDone.tutorialIdList);
		}
	}
}
/// <summary>
/// Switches to a UI stage and then opens a given view, reporting the SWITCH_STAGE_SCENE effect
/// type.
/// </summary>
public class SetTutorialSwitch : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.SWITCH_STAGE_SCENE;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectSetTutorialSwitch effectInfo = _effectInfo as WCGTutorialEffectSetTutorialSwitch;
		// Nothing happens unless the target view is unlocked and the main stage reports that it
		// can be entered. Both checks run before any stage change.
		if (!WCGGUICommon.isUnlock(effectInfo.viewType))
		{
			return;
		}
		if (!WCGGStageMain.instance.judgeViewEnterEnable(effectInfo.viewType))
		{
			return;
		}
		// The delegate captures effectInfo, so the view type is read when switchStage calls it
		// back.
		WCGGUICommon.switchStage(effectInfo.stageType, delegate()
		{
			// If the current view is already the target, nothing is queued, so the same view is
			// not opened twice.
			if (_AWCGBasicUIScene.curWCGUIViewType == effectInfo.viewType)
			{
				return;
			}
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(effectInfo.viewType));
		});
	}
}
public class TutorialSwitchTeam : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.SWITCH_STAGE_TEAM_SCENE;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectTutorialSwitchTeam effectInfo = _effectInfo as WCGTutorialEffectTutorialSwitchTeam;
		// The dungeon reference supplies the team config id. An unknown dungeon id stops the
		// effect before any stage switch.
		WCGDungeonRefObj dungeonRef = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(effectInfo.dungeonId);
		if (dungeonRef == null)
		{
			return;
		}
		// Always switches to the MAIN stage, then queues a team-scene node built from the
		// dungeon's team config and the effect's race id.
		WCGGUICommon.switchStage(EWCGUIStageType.MAIN, delegate()
		{
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUISceneQueueTeamNodeBySwitchTeam(dungeonRef.team_config_id, effectInfo.raceId));
		});
	}
}
public class EnterPVELevel : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.ENTER_PVE_LEVEL;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectEnterLevel wcgtutorialEffectEnterLevel = _effectInfo as WCGTutorialEffectEnterLevel;
		if (wcgtutorialEffectEnterLevel == null)
		{
			return;
		}
		// A dummy room left over from EnterCustomReady is torn down first: the flag is lowered and
		// the manager's members are cleared.
		if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.IsDummyRoom)
		{
			WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.setIsDummyRoom(false);
			WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.clearAll();
		}
		// The dummy match scene is quit if it is still entered, before the PVE request is sent.
		if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDummyMatch>.instance.isEntered)
		{
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDummyMatch>.instance.quitScene();
		}
		// The PVE level id is passed as it stands to the PVE info manager's enter request.
		WCGSingleton<WCGPVEInfoMgr>.instance.reqEnterPVELevel(wcgtutorialEffectEnterLevel.pveLevelId);
	}
}
public class UseCard : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.USE_CARD;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectTutorialUseCard wcgtutorialEffectTutorialUseCard = _effectInfo as WCGTutorialEffectTutorialUseCard;
		if (wcgtutorialEffectTutorialUseCard == null)
		{
			return;
		}
		// Looks up the card by id and logs an error with that id when it is missing.
		WCGCardInfo cardInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(wcgtutorialEffectTutorialUseCard.cardId);
		if (cardInfo == null)
		{
			Debug.LogError(string.Format("找不到cardId为{0}的卡牌。", wcgtutorialEffectTutorialUseCard.cardId));
			return;
		}
		// The card is selected only while the team window exists and is shown. Otherwise the
		// effect has no visible result.
		if (WCGGGUIWndTeam.instance != null && WCGGGUIWndTeam.instance.isShow)
		{
			WCGGGUIWndTeam.instance.setActorSelect(cardInfo, true);
		}
	}
}
public class TutorialTeamAddCard : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.BATTLE_TEAM_ADD_CARD;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectTutorialTeamAddCard wcgtutorialEffectTutorialTeamAddCard = _effectInfo as WCGTutorialEffectTutorialTeamAddCard;
		if (wcgtutorialEffectTutorialTeamAddCard == null)
		{
			return;
		}
		// Adding a card needs a running battle stage. Without one the effect is dropped.
		if (_AWCGGStageBattle.instance != null)
		{
			// This is the one dealer here that forwards _timeline, which goes to addNewCard along
			// with the card id and level.
			_AWCGGStageBattle.instance.BattleMgr.SelfTeam.addNewCard(wcgtutorialEffectTutorialTeamAddCard.cardId, wcgtutorialEffectTutorialTeamAddCard.cardLevel, _timeline);
		}
	}
}
/// <summary>
/// Fakes a custom-battle ready room holding only the local player and enters its ready view.
/// </summary>
public class EnterCustomReady : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.ENTER_CUSTOM_READY;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectTutorialEnterCustomReady wcgtutorialEffectTutorialEnterCustomReady = _effectInfo as WCGTutorialEffectTutorialEnterCustomReady;
		if (wcgtutorialEffectTutorialEnterCustomReady == null)
		{
			return;
		}
		// The room is built locally as two slots, not fetched from elsewhere.
		List<ZALSALIO_CustomRoomSlot> list = new List<ZALSALIO_CustomRoomSlot>();
		// Slot 0 is a player slot (not an observer) in camp 1 and group 1, and it is filled with
		// the local player made from the player info.
		ZALSALIO_CustomRoomSlot zalsaLio_CustomRoomSlot = new ZALSALIO_CustomRoomSlot();
		zalsaLio_CustomRoomSlot.setSlotId(0);
		zalsaLio_CustomRoomSlot.setIsOB(false);
		zalsaLio_CustomRoomSlot.setCampId(1);
		zalsaLio_CustomRoomSlot.setGroupId(1);
		zalsaLio_CustomRoomSlot.setHasPlayer(true);
		zalsaLio_CustomRoomSlot.setPlayer(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.makeSelfPlayer());
		list.Add(zalsaLio_CustomRoomSlot);
		// Slot 1 is in camp 2 and group 2 and is marked as having no player, so the ready room has
		// one empty opposing slot.
		ZALSALIO_CustomRoomSlot zalsaLio_CustomRoomSlot2 = new ZALSALIO_CustomRoomSlot();
		zalsaLio_CustomRoomSlot2.setSlotId(1);
		zalsaLio_CustomRoomSlot2.setIsOB(false);
		zalsaLio_CustomRoomSlot2.setCampId(2);
		zalsaLio_CustomRoomSlot2.setGroupId(2);
		zalsaLio_CustomRoomSlot2.setHasPlayer(false);
		list.Add(zalsaLio_CustomRoomSlot2);
		// The remaining room values are passed as literals along with the effect's dungeonId and
		// GradeId and the two-slot list.
		WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.refreshCustomBattleRoomInfo(15L, wcgtutorialEffectTutorialEnterCustomReady.dungeonId, string.Empty, wcgtutorialEffectTutorialEnterCustomReady.GradeId, 1, false, false, list);
		// The ready view is entered only after the room info is refreshed.
		_ATWCGBasicUIScene<WCGGUISceneMain>.instance.enterView(EWCGUIViewType.CUSTON_BATTLE_VIEWTYPE_READY);
		// The dummy flag is raised last. EnterPVELevel checks it and resets the room.
		WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.setIsDummyRoom(true);
	}
}
/// <summary>
/// Invites a robot into the first slot of the second camp of the custom room, only while the ready
/// window is shown.
/// </summary>
public class AddCustomRobot : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.ADD_CUSTOM_ROBOT;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectTutorialAddCustomBobot wcgtutorialEffectTutorialAddCustomBobot = _effectInfo as WCGTutorialEffectTutorialAddCustomBobot;
		if (wcgtutorialEffectTutorialAddCustomBobot == null)
		{
			return;
		}
		if (!WCGGGUIWndCustomBattleReady.instance.isShow)
		{
			return;
		}
		LANRARIACustomBattleCampInfo wcgcustomBattleCampInfo = null;
		// The second camp is read only when the camp list has at least two entries. With fewer,
		// the null check below ends the effect.
		if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.campList.Count > 1)
		{
			wcgcustomBattleCampInfo = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.campList[1];
		}
		if (wcgcustomBattleCampInfo == null || wcgcustomBattleCampInfo.SlotList.Count == 0)
		{
			return;
		}
		// The first slot of that camp is chosen, and an empty slot list or a null slot stops the
		// invite.
		WCGCustomBattleSlotInfo wcgcustomBattleSlotInfo = wcgcustomBattleCampInfo.SlotList[0];
		if (wcgcustomBattleSlotInfo == null)
		{
			return;
		}
		// The slot id, not the slot object, goes to the ready window's tutorial invite method.
		WCGGGUIWndCustomBattleReady.instance._tutorial_InviteRobot(wcgcustomBattleSlotInfo.SlotId);
	}
}
/// <summary>
/// Opens the custom battle selection view on the main scene once the effect info has the expected
/// type.
/// </summary>
public class EnterCustomRoom : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.ENTER_CUSTOM_ROOM;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectTutorialEnterCustomRoom wcgtutorialEffectTutorialEnterCustomRoom = _effectInfo as WCGTutorialEffectTutorialEnterCustomRoom;
		if (wcgtutorialEffectTutorialEnterCustomRoom == null)
		{
			return;
		}
		_ATWCGBasicUIScene<WCGGUISceneMain>.instance.enterView(EWCGUIViewType.CUSTON_BATTLE_VIEWTYPE_SELECT);
	}
}
public class UnLockPlayerOperation : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.UNLOCK_PLAYER_OPERATION;
		}
	}
	
	public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		// Input is unlocked before the normal battle input listener is installed, replacing the
		// lock listener set by LockPlayerOperation.
		WCGSingleton<WCGNewInputListener>.instance.unlockInput();
		WCGSingleton<WCGNewInputListener>.instance.setInputObj(new LANRARIABattleInputListener());
		// The minimap lock is lowered only if a minimap exists, matching how it was raised.
		if (WCGGGUIWndBattle.instance.miniMap != null)
		{
			WCGGGUIWndBattle.instance.miniMap.LockOperation = false;
		}
	}
}
