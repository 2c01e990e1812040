/*
生命周期：Unity执行(10 WCGGUIWndQueueSettingsNode)
编码规则：UTF-8
File:		WCGGUIWndQueueSettingsNode.cs
Function:	界面队列操作：设置界面
Time:		2014/08/19
 */
using UnityEngine;

/// <summary>
/// Queue node for the settings screen, a MAIN node in the MAIN stage. EnterNode shows the settings
/// addition scene and QuitNode hides it. Unlike the other MAIN nodes here, it allows rollback and
/// asks for auto removal.
/// </summary>
public class WCGGUIWndQueueSettingsNode : WCGUIQueueBaseNode
{
	// Member:

	// Interface:
	public WCGGUIWndQueueSettingsNode()
		:base(EWCGUIQueueStageType.MAIN,EWCGUIQueueNodeType.MAIN)
	{
		
	}
	// Override:
	public override bool IsCanRollBackQuit
	{
		get{ return true; }
	}
    public override bool NeedAutoRemove
	{
		get{ return true; }
	}
	public override bool NeedEnterLastNode
	{
		get{ return false; }
	}
	public override bool isEnable
	{
		get {return true;}
	}
	
	public override void EnterNode()
	{
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSettings>.instance.showScene();
	}	
	public override void QuitNode()
	{
        // Passes null as the callback, so no follow-up action is given to the hide.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSettings>.instance.hideScene(null);
	}	
	
	public override void onRollBackQuit()
	{

	}
	public override void onCloseQuit()
	{
		
	}

	public override WCGUIQueueBaseNode makeParentNode()
	{
		return WCGGUIWndQueueMainNode.instance;
	}
}
