/*
 * Selects a team skill on the battle bar for a tutorial step. After checking that a battle, its
 * manager and the player's team exist, it looks up the skill by the effect's skillID and hands it
 * to WCGGGUIWndBattleBar.
 */
using UnityEngine;
using LitJson;

public class ClickTeamSkillDealer : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.C_CLICK_TEAM_SKILL;
		}
	}

	public override void DealTutorialEffect (_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectClickTeamSkill wcgInfo = _effectInfo as WCGTutorialEffectClickTeamSkill;

		if (_AWCGGStageBattle.instance == null)
			return;

		if (_AWCGGStageBattle.instance.BattleMgr == null)
			return;

		if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam == null)
			return;

		TeamSkillObj skillObj = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.SkillMgr.GetSkill (wcgInfo.skillID);
		if (skillObj == null)
			return;

		WCGGGUIWndBattleBar.instance.setSelectSkill (skillObj);
	}
}
