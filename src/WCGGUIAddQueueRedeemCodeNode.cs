/*
生命周期：Unity执行(10 WCGGUIAddQueueRedeemCodeNode)
编码规则：UTF-8
File:		WCGGUIAddQueueRedeemCodeNode.cs
Function:	界面队列操作：礼包兑换码
Time:		2016/6/28
 */
using UnityEngine;

/// <summary>
/// Queue node for the redeem code screen that holds no data. EnterNode opens the redeem-code
/// addition scene and QuitNode quits it. It is a MAIN-stage ADDITION node that allows rollback,
/// requests auto removal and is parented under the main queue node.
/// </summary>
public class WCGGUIAddQueueRedeemCodeNode : WCGUIQueueBaseNode
{
	// Member:

	// Interface:
	public WCGGUIAddQueueRedeemCodeNode()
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
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneRedeemCode>.instance.enterScene();
	}	
	public override void QuitNode()
	{
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneRedeemCode>.instance.quitScene();
	}	
	
	/// <summary>
	/// Empty, so rollback and close quits run no extra step here.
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
