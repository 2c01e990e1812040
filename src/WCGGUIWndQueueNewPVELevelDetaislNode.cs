/// <summary>
/// Addition node on the main stage that shows a PVE level details window for one level. EnterNode
/// initialises the window with the stored level info and then shows it, and QuitNode hides it; both
/// steps are skipped when the window passed in was null. The node can roll back, auto-removes and
/// does not re-enter the last node, and its parent is WCGGUIWndQueueMainNode.instance.
/// </summary>
public class WCGGUIWndQueueNewPVELevelDetaislNode : WCGUIQueueBaseNode
{

    private WCGGGUIWndNewPVELevelDetails _m_wLevelDetails;
    private WCGPVELevelInfo _m_lLevelInfo;

    public WCGGUIWndQueueNewPVELevelDetaislNode(WCGGGUIWndNewPVELevelDetails _levelDetails
        , WCGPVELevelInfo _levelInfo)
        : base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
    {
        _m_wLevelDetails = _levelDetails;
        _m_lLevelInfo = _levelInfo;
    }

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

        // A null window makes entering a no-op. The level info is not checked and goes to init as
        // captured at construction, and init runs before showWnd.
        if (_m_wLevelDetails != null)
        {
            _m_wLevelDetails.init(_m_lLevelInfo);
            _m_wLevelDetails.showWnd();
        }
    }

    public override void QuitNode()
    {

        // Same null guard as EnterNode, so a node built without a window quits without doing
        // anything.
        if (_m_wLevelDetails != null)
        {
            _m_wLevelDetails.hideWnd();
        }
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
