/*
生命周期：Unity执行(10 WCGGUIAddQueuePlayerSelfDetailsNode)
编码规则：UTF-8
File:		WCGGUIAddQueuePlayerSelfDetailsNode.cs
Function:	界面队列操作：选手详情
Time:		2015/11/23
 */
using UnityEngine;

/// <summary>
/// Queue node that shows the local player's own details through the shared player-details addition
/// scene. It takes no arguments and calls showSelf. QuitNode quits the same scene that the
/// guild-member and normal-player detail nodes use.
/// </summary>
public class WCGGUIAddQueuePlayerSelfDetailsNode : WCGUIQueueBaseNode
{
	// Member:

	// Interface:
	public WCGGUIAddQueuePlayerSelfDetailsNode()
        :base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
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
        _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePlayerDetails>.instance.showSelf();
	}	
	public override void QuitNode()
	{
        _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePlayerDetails>.instance.quitScene();
	}	
	
	/// <summary>
	/// Empty, so rollback and close quits add no step in this node.
	/// </summary>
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
