/*
生命周期：Unity执行(10 WCGGUIAddQueueLanguageSelectNode)
编码规则：UTF-8
File:		WCGGUIAddQueueLanguageSelectNode.cs
Function:	界面队列操作：选择语言
Time:		2016/11/30
 */
using UnityEngine;

/// <summary>
/// Queue node for the language selection screen that holds no state. EnterNode opens the
/// language-select addition scene and QuitNode quits it. It sits in the MAIN stage as an ADDITION
/// node, allows rollback quit, and returns the main queue node singleton as its parent.
/// </summary>
public class WCGGUIAddQueueLanguageSelectNode : WCGUIQueueBaseNode
{
	// Interface:
	public WCGGUIAddQueueLanguageSelectNode()
		:base(EWCGUIQueueStageType.MAIN,EWCGUIQueueNodeType.ADDITION)
	{
		
	}

    // Override:

    public override bool IsCanRollBackQuit
    {
        get { return true; }
    }
    public override bool NeedAutoRemove
    {
        get { return true; }
    }
    public override bool NeedEnterLastNode
    {
        get { return false; }
    }
    public override bool isEnable
    {
        get { return true; }
    }

    public override void EnterNode()
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLanguageSelect>.instance.enterScene();
    }

    public override void QuitNode()
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLanguageSelect>.instance.quitScene();
    }

    /// <summary>
    /// Left empty, so rollback and close quits run no extra step in this node.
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
