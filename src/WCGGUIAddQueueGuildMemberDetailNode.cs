/*
生命周期：Unity执行(10 WCGGUIAddQueueGuildMemberDetailNode)
*/
using UnityEngine;

/// <summary>
/// Queue node that shows another player's details in guild-member form. The player record given to
/// the constructor goes to the shared player-details addition scene on EnterNode, and that scene is
/// quit on QuitNode. It is a MAIN-stage ADDITION node with the main queue node as parent.
/// </summary>
public class WCGGUIAddQueueGuildMemberDetailNode : WCGUIQueueBaseNode
{
    // Member:
    private OtherPlayerInfo _m_playerInfo;

	// Interface:
    public WCGGUIAddQueueGuildMemberDetailNode(OtherPlayerInfo _playerInfo)
		:base(EWCGUIQueueStageType.MAIN,EWCGUIQueueNodeType.ADDITION)
	{
		_m_playerInfo = _playerInfo;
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
        // Uses showGuildMember; the normal-player and self detail nodes open this same scene
        // through other entry calls.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePlayerDetails>.instance.showGuildMember(_m_playerInfo);
	}	
	public override void QuitNode()
	{
        _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePlayerDetails>.instance.quitScene();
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
