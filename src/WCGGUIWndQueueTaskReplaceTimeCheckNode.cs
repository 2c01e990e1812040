/// <summary>
/// Addition node with no stage that opens the task replace times check inside the daily task scene
/// and hides it on quit. At construction it stores a times-price value and two button delegates. It
/// passes all three, unchanged, to the times check window's refreshWindow from the callback given
/// to showTaskReplaceTimesCheck. The node can roll back, auto-removes, does not re-enter the last
/// node and is always enabled, and its parent is WCGGUIWndQueueMainNode.instance.
/// </summary>
public class WCGGUIWndQueueTaskReplaceTimeCheckNode : WCGUIQueueBaseNode
{

    private WCGTimesPrice _m_tpTimesPrice;
    /// <summary>
    /// Both button delegates are only forwarded to refreshWindow and never invoked by this node, so
    /// the code that builds the node decides what each button does.
    /// </summary>
    private System.Action _m_dClickLeftBtnDelegate;
    private System.Action _m_dClickRightBtnDelegate;
    public WCGGUIWndQueueTaskReplaceTimeCheckNode(WCGTimesPrice _timesPrice,
                                                    System.Action _clickLeftBtnDelegate,
                                                    System.Action _clickRightBtnDelegate)
        : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
    {
        _m_tpTimesPrice = _timesPrice;
        _m_dClickLeftBtnDelegate = _clickLeftBtnDelegate;
        _m_dClickRightBtnDelegate = _clickRightBtnDelegate;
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
        // As in the replace confirm node, the window refresh happens inside the callback handed to
        // showTaskReplaceTimesCheck rather than directly after that call.
        WCGGGUIAddSceneDailyTask.instance.showTaskReplaceTimesCheck(() =>
        {

            WCGGGUIWndTaskReplaceTimesCheck.instance.refreshWindow(_m_tpTimesPrice, _m_dClickLeftBtnDelegate, _m_dClickRightBtnDelegate);
        });
    }

    public override void QuitNode()
    {
        WCGGGUIAddSceneDailyTask.instance.hideTaskReplaceTimesCheck();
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
