/*
 * Shows a timed position-switch prompt over a transparent backdrop. Entering starts two loads, the
 * backdrop scene and the switch window, and a step counter calls setSceneInited only after both
 * report done. Quitting undoes both. Each EnterScene overload enters the scene and registers an
 * init delegate that fills the window, either with a timeout and the two user ids or with a close
 * reason.
 */
using UnityEngine;
using GarvaFen;
using Common;

public class WCGGGUIAddSceneCustomBattleSwitchPos : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleSwitchPos>
{
	// Self Properties & Methods (本类属性和方法)

	// Protected Methods (基类重载)
	protected override void _onEnterScene()
	{
		
		// 加载阶段自增计数器 负责多个加载指令的流程控制
		ALStepCounter t_sc = new ALStepCounter();
		// The total of 2 matches the two addDoneStepCount callbacks below; adding a third load
		// without raising it would let setSceneInited fire before that load finishes.
		t_sc.chgTotalStepCount(2);
		t_sc.regAllDoneDelegate(setSceneInited);
		
		// 1.加载遮罩
		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.enterScene();
		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.regInitDelegate(t_sc.addDoneStepCount);
		
		// 2.加载等待确认换位提示界面
		WCGGGUIWndCustomBattleSwitchPos.instance.load(t_sc.addDoneStepCount);
	}
	
	protected override void _onQuitScene()
	{
		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.quitScene();
		WCGGGUIWndCustomBattleSwitchPos.instance.discard();
	}
	
	protected override void _onSceneInited()
	{
		// Clears the backdrop click operation, where the goods scenes instead pass quitScene.
		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.setClickOp(null);
	}

	public void EnterScene(int _timeOutSec, long _srcUId, long _targetUId)
	{
		enterScene();
		regInitDelegate(()=>{WCGGGUIWndCustomBattleSwitchPos.instance.refreshWnd(_timeOutSec, _srcUId, _targetUId);});
	}

	public void EnterScene(EWCGCusstomGameExchangeClose _reasonType, long _srcUId, long _targetUId)
	{
		enterScene();
		regInitDelegate(()=>{WCGGGUIWndCustomBattleSwitchPos.instance.viewExchangeEnd(_reasonType, _srcUId, _targetUId);});
	}

}

// EOF
