/*
生命周期：Unity执行(10 WCGGUIAddQueueNormalPlayerDetailsNode)
*/
using UnityEngine;

/// <summary>
/// Queue node that shows an ordinary player's details. The stored player record goes to the shared
/// player-details addition scene through showNormalPlayer on EnterNode, and QuitNode quits that
/// scene. It is a MAIN-stage ADDITION node that allows rollback and is parented under the main
/// queue node.
/// </summary>
public class WCGGUIAddQueueNormalPlayerDetailsNode : WCGUIQueueBaseNode
{
    // Member:
    private OtherPlayerInfo _m_iInfo;

	// Interface:
    public WCGGUIAddQueueNormalPlayerDetailsNode(OtherPlayerInfo _info)
		:base(EWCGUIQueueStageType.MAIN,EWCGUIQueueNodeType.ADDITION)
	{
        // Kept by reference and read only in EnterNode.
        _m_iInfo = _info;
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
        _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePlayerDetails>.instance.showNormalPlayer(_m_iInfo);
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
