/*
 * Tutorial window whose hide step clears its data. Its step hooks add nothing: entering a step is
 * always allowed.
 */
using UnityEngine;

public class WCGGGUIWndTutorial : _ATWCGGGUIWndTutoriallBase<WCGGGUIMonoTutorialWnd>
{
	#region 构造
	public WCGGGUIWndTutorial(string _assetPath, string _assetName) : base(_assetPath, _assetName)
	{
		
	}
	#endregion
	
	#region override
	protected override void _onHideWnd()
	{
		// Base hide logic runs before _resetData clears this window's state.
		base._onHideWnd();
		
		_resetData();
	}
	//进入新步骤之前
	protected override bool beforeEnterNewStep()
	{
		return true;
	}
	//进入新步骤之后
	protected override void afterEnterNewStep()
	{
		
	}
	#endregion
}
