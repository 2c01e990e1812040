/*
生命周期：Unity执行(10 WCGGUISceneQueueMatchConfirmedNode)
编码规则：UTF-8
File:		WCGGUISceneQueueMatchConfirmedNode.cs
Function:	界面队列操作：匹配成功
Time:		2013/7/25
 */
using UnityEngine;

/// <summary>
/// Queue node for the match-confirmed screen in the PREPARE stage. EnterNode opens the
/// match-confirmed base scene and QuitNode does nothing. It is a MAIN node without rollback whose
/// isEnable depends on live player state rather than a fixed value.
/// </summary>
public class WCGGUISceneQueueMatchConfirmedNode : WCGUIQueueBaseNode
{	
	// Member:

	// Interface:
	public WCGGUISceneQueueMatchConfirmedNode()
		:base(EWCGUIQueueStageType.PREPARE,EWCGUIQueueNodeType.MAIN)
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
		// True only while the player's current server state is CONFIRMING; it reads the player
		// manager on each call.
		get {return (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.serverState == EWCGUserState.CONFIRMING
			|| WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.serverState == EWCGUserState.CONFIRMING);}
	}
	
	public override void EnterNode()
	{
        _ATWCGBasicUIScene<WCGGUISceneMatchConfirmed>.instance.enterScene();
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
