/*
 * Carries out the click-hero-skill tutorial effect for the player's own team in the current
 * battle. It finds the hero by the effect's HeroID and takes the skill its skill manager reports
 * as usable. It then picks a target through that skill's target info and the hero's AI, and casts
 * the skill at the target position through WCGBattleInteract.
 */
using UnityEngine;
using LitJson;

public class ClickHeroSkillDealer : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.CLICK_HERO_SKILL;
		}
	}

	public override void DealTutorialEffect (_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectClickHeroSkill wcgInfo = _effectInfo as WCGTutorialEffectClickHeroSkill;

		WCGActorHeroMgr.WCGActorHeroInfo heroInfo = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.heroMgr.getActorHeroInfo (wcgInfo.HeroID);

		if (heroInfo == null || heroInfo.actorLogic == null)
			return;

		WCGActorUseSkillInfo skillInfo = heroInfo.actorLogic.SkillMgr.getCanUseSkillInfo ();

		if (skillInfo == null)
			return;

		// A usable skill with no target info cannot aim, so the player gets a translated notice
		// instead of a silent stop.
		if (skillInfo.heroSkillTarInfo == null)
		{
			_AWCGGStageBattle.instance.noticeTextInfo(
				WCGSingleton<WCGTextTranslate>.instance.getLanguage ("#*unable_to_search_target"));
			return;
		}

		_AWCGAIBasicTarInfo tarInfo = skillInfo.heroSkillTarInfo.selectTar (
			                              skillInfo.actorLogic.AI, _timeline);
		if (tarInfo == null)
		{
			_AWCGGStageBattle.instance.noticeTextInfo(
				WCGSingleton<WCGTextTranslate>.instance.getLanguage ("#*search_target_faild"));
			return;
		}
		WCGSingleton<WCGBattleInteract>.instance.UseHeroSkill (
			_AWCGGStageBattle.instance.BattleMgr.SelfTeam, skillInfo, tarInfo.tarPos);
	}
}
