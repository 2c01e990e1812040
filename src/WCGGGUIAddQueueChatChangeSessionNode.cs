/*
 * Queue node for the chat session-change addition scene. Entering shows the scene, quitting hides
 * it with a null argument, and the main queue node is named as the parent.
 */
using GarvaFen;

public class WCGGGUIAddQueueChatChangeSessionNode : WCGUIQueueBaseNode {

    public WCGGGUIAddQueueChatChangeSessionNode() :
        base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
    {

    }

    public override bool IsCanRollBackQuit{ get{ return true; } }
    public override bool NeedAutoRemove   { get{ return true; } }
    /// <summary>
    /// False means that closing this node does not make the manager re-enter the views beneath it.
    /// </summary>
    public override bool NeedEnterLastNode{ get{ return false; } }
    public override bool isEnable         { get{ return true; } }

    public override void EnterNode(){      
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneChatChangeSession>.instance.showScene();
    }

    public override void QuitNode(){
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneChatChangeSession>.instance.hideScene(null);
    }

    public override void onRollBackQuit(){}
    public override void onCloseQuit(){}

    public override WCGUIQueueBaseNode makeParentNode(){
        return WCGGUIWndQueueMainNode.instance;
    }

}
