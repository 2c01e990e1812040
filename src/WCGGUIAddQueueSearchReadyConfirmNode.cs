/*
生命周期：Unity执行(10 WCGGUIAddQueueSearchReadyConfirmNode)
编码规则：UTF-8
File:		WCGGUIAddQueueSearchReadyConfirmNode.cs
Function:	界面队列操作：寻找匹配准备确认界面
Time:		2013/8/13
 */
using UnityEngine;

/// <summary>
/// Queue node for the search-ready confirm step. Its EnterNode and QuitNode are both empty, so
/// entering or leaving it opens and closes no scene. It still reports itself as an enabled
/// MAIN-stage ADDITION node that allows rollback and sits under the main queue node.
/// </summary>
public class WCGGUIAddQueueSearchReadyConfirmNode : WCGUIQueueBaseNode
{
	// Member:

	// Interface:
	public WCGGUIAddQueueSearchReadyConfirmNode()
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
        get { return true; }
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
