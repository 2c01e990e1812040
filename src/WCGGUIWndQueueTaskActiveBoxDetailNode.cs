/// <summary>
/// Addition node with no stage that shows the box detail window for one task box. EnterNode shows
/// the window and then fills it with the stored box, and QuitNode hides it. The node can roll back,
/// auto-removes, does not re-enter the last node and is always enabled, and its parent is
/// WCGGUIWndQueueMainNode.instance.
/// </summary>
public class WCGGUIWndQueueTaskActiveBoxDetailNode : WCGUIQueueBaseNode
{

    private WCGTaskBox _m_tbBox;
    public WCGGUIWndQueueTaskActiveBoxDetailNode(WCGTaskBox _box)
        : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
    {
        _m_tbBox = _box;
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
        // showWnd is called before setBoxDetail, so the box data is applied to a window that has
        // already been shown.
        WCGGGUIWndBoxDetail.instance.showWnd();
        WCGGGUIWndBoxDetail.instance.setBoxDetail(_m_tbBox);
    }

    public override void QuitNode()
    {
        WCGGGUIWndBoxDetail.instance.hideWnd();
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
