/// <summary>
/// Addition node with no stage that opens the task replace confirmation inside the daily task scene
/// and hides it on quit. The confirm window is refreshed from a callback given to
/// showTaskReplaceConfirm, using the stored source task and its toReplaceTaskId. The node can roll
/// back, auto-removes, does not re-enter the last node and is always enabled, and its parent is
/// WCGGUIWndQueueMainNode.instance.
/// </summary>
public class WCGGUIWndQueueTaskReplaceConfirmNode : WCGUIQueueBaseNode
{

    private WCGTaskInfo _m_tiSrcTask;
    public WCGGUIWndQueueTaskReplaceConfirmNode(WCGTaskInfo _task)
        : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
    {
        _m_tiSrcTask = _task;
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
        // The refresh is handed to showTaskReplaceConfirm as a callback instead of running here.
        // toReplaceTaskId is read from the stored task only when that callback runs.
        WCGGGUIAddSceneDailyTask.instance.showTaskReplaceConfirm(() =>
        {

            WCGGGUIWndTaskReplaceConfirm.instance.refreshWindow(_m_tiSrcTask, _m_tiSrcTask.toReplaceTaskId);
        });

    }

    public override void QuitNode()
    {
        WCGGGUIAddSceneDailyTask.instance.hideTaskReplaceConfirm();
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
