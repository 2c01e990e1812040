/*
生命周期：Unity执行(10 WCGGUIAddQueueNewTaskNoticeNode)
编码规则：UTF-8
File:		WCGGUIAddQueueNewTaskNoticeNode.cs
Function:	界面队列操作：新手任务完成
Time:		2016/1/21
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Queue node that shows a notice for a list of new task ids. The constructor copies the ids,
/// EnterNode passes the copy to the new-task-notice addition scene, and QuitNode hides the notice
/// window with the scene's quitScene as its callback.
/// </summary>
public class WCGGUIAddQueueNewTaskNoticeNode : WCGUIQueueBaseNode
{
	// Member:
	private List<long> _m_iNewTaskList = new List<long>();

	// Interface:
	public WCGGUIAddQueueNewTaskNoticeNode(List<long> _newTaskList)
		:base(EWCGUIQueueStageType.MAIN,EWCGUIQueueNodeType.ADDITION)
	{
		// Copies the ids, so later edits to the caller's list do not change this node; a null list
		// makes AddRange throw.
		_m_iNewTaskList.Clear();
		_m_iNewTaskList.AddRange(_newTaskList);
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
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNewTaskNotice>.instance.EnterScene(_m_iNewTaskList);
	}	
	public override void QuitNode()
	{
        WCGGGUIWndNewTaskNotice.instance.hideWnd(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNewTaskNotice>.instance.quitScene);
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
