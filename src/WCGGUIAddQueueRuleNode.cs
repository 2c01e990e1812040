/*
生命周期：Unity执行(10 WCGGUIAddQueueRuleNode)
编码规则：UTF-8
File:		WCGGUIAddQueueRuleNode.cs
Function:	界面队列操作：规则说明
Time:		2016/1/8
 */
using UnityEngine;

/// <summary>
/// Queue node that shows a rule text. The title and content strings from the constructor go, in
/// that order, to the rule addition scene's EnterScene, and QuitNode quits that scene. It is a
/// MAIN-stage ADDITION node with the main queue node as parent.
/// </summary>
public class WCGGUIAddQueueRuleNode : WCGUIQueueBaseNode
{
	// Member:
	private string _m_title;
	private string _m_content;
	
	// Interface:
	public WCGGUIAddQueueRuleNode(string _title,string _content)
		:base(EWCGUIQueueStageType.MAIN,EWCGUIQueueNodeType.ADDITION)
	{
		// Stored as given, null included; the scene receives exactly these strings.
		_m_title = _title;
		_m_content = _content;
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
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneRule>.instance.EnterScene(_m_title,_m_content);
	}	
	public override void QuitNode()
	{
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneRule>.instance.quitScene();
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
