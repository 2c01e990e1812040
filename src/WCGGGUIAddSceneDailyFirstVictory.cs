/*
 * Overlay scene for the daily first-victory window: entering loads that window with setSceneInited
 * as its callback, the init step shows it, and quitting discards it.
 */
using UnityEngine;

public partial class WCGGGUIAddSceneDailyFirstVictory : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDailyFirstVictory>
{
	// Self Properties & Methods (本类属性和方法)
}

// EOF

public partial class WCGGGUIAddSceneDailyFirstVictory
{
	// Protected Methods (基类重载)
	protected override void _onEnterScene()
	{
		WCGGGUIWndDailyFirstVictory.instance.load(setSceneInited);
	}

	protected override void _onQuitScene()
	{
		WCGGGUIWndDailyFirstVictory.instance.discard();
	}

	protected override void _onSceneInited()
	{
		WCGGGUIWndDailyFirstVictory.instance.showWnd();
	}
}
