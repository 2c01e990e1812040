/*
 * Adds the star at the effect's starIndex directly through BattlePVEStarMgr. Unlike the
 * complete-battle-task step, it marks no battle task as reached.
 */
using UnityEngine;

public class TutorialEffClientTaskAddStarDeal : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.C_BATTLE_TASK_ADD_STAR;
		}
	}

	public override void DealTutorialEffect (_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectBattleTaskAddStar wcgInfo = _effectInfo as WCGTutorialEffectBattleTaskAddStar;

		WCGSingleton<BattlePVEStarMgr>.instance.addStar (wcgInfo.starIndex);
	}
}
