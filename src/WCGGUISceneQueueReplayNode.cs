/*
生命周期：Unity执行(10 WCGGUISceneQueueReplayNode)
编码规则：UTF-8
File:		WCGGUISceneQueueReplayNode.cs
Function:	界面队列操作：战斗回放
Time:		2014/10/9
 */
using UnityEngine;

/// <summary>
/// Queue node for battle replay in the BATTLE stage. EnterNode opens the replay base scene and
/// QuitNode is empty. It is a MAIN node with rollback and auto removal off and NeedEnterLastNode
/// true, and it is parented under the main queue node.
/// </summary>
public class WCGGUISceneQueueReplayNode : WCGUIQueueBaseNode
{	
	// Member:

	// Interface:
	public WCGGUISceneQueueReplayNode()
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
        _ATWCGBasicUIScene<WCGGUISceneReplay>.instance.enterScene();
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
