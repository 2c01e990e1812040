/*
 * Battle task-goal addition scene. Entering loads the task goal window, init shows it, and
 * quitting discards it.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIAddSceneBattleTaskStar : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleTaskStar>
{

	protected override void _onEnterScene()
	{
		WCGGGUIWndBattleTaskGoal.instance.load(setSceneInited);
	}

	protected override void _onQuitScene()
	{
		WCGGGUIWndBattleTaskGoal.instance.discard();
	}

	protected override void _onSceneInited()
	{
		WCGGGUIWndBattleTaskGoal.instance.showWnd();
	}

	public void refreshSceneInfo()
	{
	}
}
