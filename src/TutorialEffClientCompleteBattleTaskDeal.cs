/*
 * Completes a PVE battle goal from a tutorial step. The effect's starIndex picks a goal of the
 * current PVE level, and that goal's battleTaskId picks the player's battle task. The task is
 * marked reached at the timeline before the star with the same index is added.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialEffClientCompleteBattleTaskDeal : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.C_COMPLETE_BATTLE_TASK;
		}
	}
	
	public override void DealTutorialEffect (_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectCompleteBattleTask wcgInfo = _effectInfo as WCGTutorialEffectCompleteBattleTask;
		if (_AWCGGStageBattle.instance == null )
			return;

		if (_AWCGGStageBattle.instance.BattleMgr == null )
			return;
		if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam == null )
			return;
		if (WCGSingleton<WCGPVEInfoMgr>.instance.curPVELevelInfo == null )
			return;
		
		List<WCGPVELevelGoal> goalList = WCGSingleton<WCGPVEInfoMgr>.instance.curPVELevelInfo.goalList;
		// starIndex is a zero-based goal position; with three goals, 3 or -1 returns before any
		// state changes.
		if (wcgInfo.starIndex < 0 || wcgInfo.starIndex >= goalList.Count || goalList[wcgInfo.starIndex] == null)
			return;

		WCGBattleTaskInfo taskInfo = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.BattleTaskMgr.getBattleTaskInfo (goalList[wcgInfo.starIndex].battleTaskId);
		if (taskInfo == null )
			return;
		taskInfo.setReach (_timeline);
		
		WCGSingleton<BattlePVEStarMgr>.instance.addStar (wcgInfo.starIndex);
	}
}
