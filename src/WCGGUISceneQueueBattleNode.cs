/*
生命周期：Unity执行(10 WCGGUISceneQueueBattleNode)
编码规则：UTF-8
File:		WCGGUISceneQueueBattleNode.cs
Function:	界面队列操作：战斗
Time:		2013/7/25
 */
using UnityEngine;

/// <summary>
/// Queue node for the battle screen in the BATTLE stage. EnterNode opens the battle base scene, and
/// QuitNode is empty, so leaving this node closes nothing here. It is a MAIN node with rollback and
/// auto removal off and NeedEnterLastNode true.
/// </summary>
public class WCGGUISceneQueueBattleNode : WCGUIQueueBaseNode
{	
	// Member:

	// Interface:
	public WCGGUISceneQueueBattleNode()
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
        _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.enterScene();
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
