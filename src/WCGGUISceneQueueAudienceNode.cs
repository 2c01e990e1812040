/*
生命周期：Unity执行(10 WCGGUISceneQueueAudienceNode)
编码规则：UTF-8
File:		WCGGUISceneQueueAudienceNode.cs
Function:	界面队列操作：观赛
Time:		2013/7/25
 */
using UnityEngine;

/// <summary>
/// Queue node for the audience screen in the BATTLE stage. EnterNode opens the audience base scene
/// and QuitNode does nothing. As a MAIN node it allows no rollback and no auto removal, and it
/// reports NeedEnterLastNode true.
/// </summary>
public class WCGGUISceneQueueAudienceNode : WCGUIQueueBaseNode
{	
	// Member:

	// Interface:
	public WCGGUISceneQueueAudienceNode()
		:base(EWCGUIQueueStageType.BATTLE,EWCGUIQueueNodeType.MAIN)
	{
		
	}
	
	// Override:
	public override bool IsCanRollBackQuit
	{
		get{ return false; }
	}
    public override bool NeedAutoRemove
	{
		get{ return false; }
	}
	public override bool NeedEnterLastNode
	{
		get{ return true; }
	}
	public override bool isEnable
	{
		get {return true;}
	}
	
	public override void EnterNode()
	{
        _ATWCGBasicUIScene<WCGGUISceneAudience>.instance.enterScene();
	}	
	public override void QuitNode()
	{
		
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
