/*
生命周期：Unity执行(10 WCGGUISceneQueueBattleSettlementNode)
编码规则：UTF-8
File:		WCGGUISceneQueueBattleSettlementNode.cs
Function:	界面队列操作：战斗结算
Time:		2013/7/25
 */
using UnityEngine;

/// <summary>
/// Queue node for the battle settlement screen in the BATTLE stage. EnterNode opens the settlement
/// base scene and then closes the battle task star addition scene if it is still open. It is a MAIN
/// node with rollback off and an empty QuitNode.
/// </summary>
public class WCGGUISceneQueueBattleSettlementNode : WCGUIQueueBaseNode
{	
	// Member:

	// Interface:
	public WCGGUISceneQueueBattleSettlementNode()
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
        _ATWCGBasicUIScene<WCGGGUISceneBattleSettlement>.instance.enterScene();
        // Checked first so that quitScene runs only on a scene that was entered.
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleTaskStar>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleTaskStar>.instance.quitScene();
        }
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
