/// <summary>
/// Addition node with no stage that opens the select-head scene on a chosen tab and calls quitScene
/// on that scene when left. It can roll back, auto-removes, does not re-enter the last node and is
/// always enabled. It returns WCGGUIWndQueueMainNode.instance as its parent.
/// </summary>
public class WCGGUIWndQueueSelectHeadNode : WCGUIQueueBaseNode
{
    /// <summary>
    /// The constructor always overwrites this initializer, so the stored tab is the argument, which
    /// defaults to CHANGE_HEAD when omitted.
    /// </summary>
    private EWCGHeadTab _m_eTab = EWCGHeadTab.CHANGE_HEAD;
    public WCGGUIWndQueueSelectHeadNode(EWCGHeadTab _tab = EWCGHeadTab.CHANGE_HEAD)
        : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
    {
        _m_eTab = _tab;
    }
    //---------------------------------------
    public override bool IsCanRollBackQuit
    {
        get
        {
            return true;
        }
    }

    public override bool NeedAutoRemove
    {
        get
        {
            return true;
        }
    }

    public override bool NeedEnterLastNode
    {
        get
        {
            return false;
        }
    }

    public override bool isEnable
    {
        get
        {
            return true;
        }
    }

    public override void EnterNode()
    {
        WCGGGUIAddSceneSelectHead.instance.show(_m_eTab);
    }

    public override void QuitNode()
    {
        WCGGGUIAddSceneSelectHead.instance.quitScene();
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
