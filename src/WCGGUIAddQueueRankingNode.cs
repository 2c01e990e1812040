/*
生命周期：Unity执行(10 WCGGUIAddQueueRankingNode)
*/
using UnityEngine;

/// <summary>
/// Queue node for the ranking screen with no state of its own. EnterNode opens the ranking addition
/// scene and QuitNode quits it. It is a MAIN-stage ADDITION node that allows rollback, asks for
/// auto removal, and does not re-enter the last node.
/// </summary>
public class WCGGUIAddQueueRankingNode : WCGUIQueueBaseNode
{

    // Interface:
    public WCGGUIAddQueueRankingNode()
		:base(EWCGUIQueueStageType.MAIN,EWCGUIQueueNodeType.ADDITION)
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
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneRanking>.instance.enterScene();
	}	
	public override void QuitNode()
	{
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneRanking>.instance.quitScene();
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
