/*
 * Queue node for the small-horn chat sending scene. It behaves like the big-horn node and differs
 * only in the scene type it shows on EnterNode and hides on QuitNode.
 */
using GarvaFen;

public class WCGGGUIAddQueueChatSendSmallHornNode : WCGUIQueueBaseNode {

    public WCGGGUIAddQueueChatSendSmallHornNode() :
        base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
    {

    }

    public override bool IsCanRollBackQuit{ get{ return true; } }
    /// <summary>
    /// Being auto-removed, it is closed when quitStage or a non-ADDITION AddNode reaches it from
    /// the top.
    /// </summary>
    public override bool NeedAutoRemove   { get{ return true; } }
    public override bool NeedEnterLastNode{ get{ return false; } }
    public override bool isEnable         { get{ return true; } }

    public override void EnterNode(){      
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneChatSendSmallHorn>.instance.showScene();
    }

    public override void QuitNode(){
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneChatSendSmallHorn>.instance.hideScene(null);
    }

    public override void onRollBackQuit(){}
    public override void onCloseQuit(){}

    public override WCGUIQueueBaseNode makeParentNode(){
        return WCGGUIWndQueueMainNode.instance;
    }

}
