using GarvaFen;
using UnityEngine;

public partial class WCGGGUIAddSceneDailyGradeReward : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDailyGradeReward>
{
	// Self Properties & Methods (本类属性和方法)
}

// EOF

public partial class WCGGGUIAddSceneDailyGradeReward
{
	// Protected Methods (基类重载)
	protected override void _onEnterScene()
	{
		// The load callback goes straight to _onSceneInited instead of setSceneInited, so
		// RefreshWnd runs on load without going through the base init step.
		WCGGGUIWndGradeReward.instance.load(_onSceneInited);
	}

	protected override void _onQuitScene()
	{
		WCGGGUIWndGradeReward.instance.discard();
	}

	protected override void _onSceneInited()
	{
		WCGGGUIWndGradeReward.instance.RefreshWnd();
	}
}
