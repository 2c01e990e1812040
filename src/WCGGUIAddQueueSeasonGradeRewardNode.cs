/*
生命周期：Unity执行(10 WCGGUIAddQueueSeasonGradeRewardNode)
编码规则：UTF-8
File:		WCGGUIAddQueueSeasonGradeRewardNode.cs
Function:	界面队列操作：段位奖励界面
Time:		2013/8/13
 */
using UnityEngine;

/// <summary>
/// Queue node for the season grade reward screen. EnterNode opens the season-grade-reward addition
/// scene and QuitNode quits it. Unlike most addition nodes here, it passes stage type NONE to the
/// base constructor, while still naming the main queue node as its parent.
/// </summary>
public class WCGGUIAddQueueSeasonGradeRewardNode : WCGUIQueueBaseNode
{
	// Member:

	// Interface:
	public WCGGUIAddQueueSeasonGradeRewardNode()
        : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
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
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSeasonGradeReward>.instance.enterScene();
	}	
	public override void QuitNode()
	{
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSeasonGradeReward>.instance.quitScene();
	}	
	
	/// <summary>
	/// Empty, so rollback and close quits add no step here.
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
