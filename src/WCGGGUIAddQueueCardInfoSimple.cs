/*
 * Opens a card-info addition scene for the card passed to the constructor and names the main queue
 * node as its parent. WCGGUIQueueMgr calls EnterNode when the node is added or re-entered, and
 * QuitNode when it is popped or its view is quit.
 */
using GarvaFen;

public class WCGGGUIAddQueueCardInfoSimple : WCGUIQueueBaseNode {

    private WCGCardInfo _m_ciCardInfo;

    public WCGGGUIAddQueueCardInfoSimple(WCGCardInfo _cardInfo) :
        base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
    {
        _m_ciCardInfo = _cardInfo;
    }

    public override bool IsCanRollBackQuit{ get{ return true; } }
    /// <summary>
    /// Because it auto-removes, a later non-ADDITION AddNode or quitStage closes it when it is on
    /// top.
    /// </summary>
    public override bool NeedAutoRemove   { get{ return true; } }
    public override bool NeedEnterLastNode{ get{ return false; } }
    public override bool isEnable         { get{ return true; } }

    public override void EnterNode(){      
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfoSimple>.instance.EnterScene(_m_ciCardInfo);
    }

    public override void QuitNode(){
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfoSimple>.instance.quitScene();
    }

    public override void onRollBackQuit(){}
    public override void onCloseQuit(){}

    public override WCGUIQueueBaseNode makeParentNode(){
        return WCGGUIWndQueueMainNode.instance;
    }

}
