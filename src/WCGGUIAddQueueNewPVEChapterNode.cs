/*
生命周期：Unity执行(10 WCGGUIAddQueueNewPVEChapterNode)
编码规则：UTF-8
File:		WCGGUIAddQueueNewPVEChapterNode.cs
Function:	界面队列操作：新解锁的pve章节
Time:		2015/10/15
 */
using UnityEngine;


/// <summary>
/// Queue node that returns to the main stage and opens the PVE chapter view of the main scene.
/// Unlike most addition nodes here, it reports NeedAutoRemove false and NeedEnterLastNode true. Its
/// QuitNode is empty, so leaving this node closes no scene.
/// </summary>
public class WCGGUIAddQueueNewPVEChapterNode : WCGUIQueueBaseNode
{
    // Member:
    static private System.Action sr = null;

	// Interface:
	public WCGGUIAddQueueNewPVEChapterNode()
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
		get{ return false; }
	}
	public override bool NeedEnterLastNode
	{
		get{ return true; }
	}
	public override bool isEnable
	{
        get { return true; }
	}
	
	public override void EnterNode()
	{
        WCGGStageMain.instance.enterStage();
        // The view switch is not called directly but registered on the stage after enterStage, so
        // the stage decides when the chapter view opens.
        WCGGStageMain.instance.regInitDelegate(delegate()
        {
            _ATWCGBasicUIScene<WCGGUISceneMain>.instance.enterView(EWCGUIViewType.PVE_CHPATER);
        });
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
