/*
生命周期：Unity执行(10 WCGGUIAddQueueSummonOpenNode)
*/
using UnityEngine;

/// <summary>
/// Queue node that shows the result of a gained-box-item message. The message from the constructor
/// goes to the summon-open addition scene on EnterNode. It is built as a NOTICE node rather than an
/// ADDITION node, and QuitNode both closes the scene and asks the summon-open manager to check the
/// next entry.
/// </summary>
public class WCGGUIAddQueueSummonOpenNode : WCGUIQueueBaseNode
{
    // Member:
    private ZALSALIO.p003_NormalOp.ZALSALIO_003_053_OnGainBoxItemList _m_msg;

	// Interface:
    public WCGGUIAddQueueSummonOpenNode(ZALSALIO.p003_NormalOp.ZALSALIO_003_053_OnGainBoxItemList _msg)
		:base(EWCGUIQueueStageType.MAIN,EWCGUIQueueNodeType.NOTICE)
	{
        _m_msg = _msg;       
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
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSummonOpen>.instance.showScene(_m_msg);
	}	
	public override void QuitNode()
	{
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSummonOpen>.instance.quitScene();	
        // Runs after quitScene, so the next check starts once this scene is closed.
        WCGSingleton<SummonOpenMgr>.instance.CheckNext();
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
