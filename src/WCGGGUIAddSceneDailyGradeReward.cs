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
		// The load callback goes through setSceneInited, so the base init step runs
		// and then calls _onSceneInited to refresh the window.
		WCGGGUIWndGradeReward.instance.load(setSceneInited);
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
