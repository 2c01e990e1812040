/// <summary>
/// Wraps an action as a self-repeating mono task: each deal runs the action and queues the task
/// again for the next frame. The chain stops once setDisable is called or the action is null.
/// </summary>
public class WCGFrameCommonTask : GarvaFen._IALBaseMonoTask {
    private bool _m_bIsEnable;
    private System.Action _m_dAction;
    public WCGFrameCommonTask(System.Action _action)
    {
        _m_bIsEnable = true;
        _m_dAction = _action;
    }
    public static WCGFrameCommonTask startTask(System.Action _action)
    {
        WCGFrameCommonTask task = new WCGFrameCommonTask(_action);
        task.start();
        return task;
    }
    public void start() {
        GarvaFen.ALMonoTaskMgr.instance.addMonoTask((GarvaFen._IALBaseMonoTask)this);
    }
    public void startNextFrame() {
        GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(this);
    }
    public void setDisable()
    {
        _m_bIsEnable = false;
    }
    public void deal() {
        if (!_m_bIsEnable)
        {
            return;
        }
        if (_m_dAction == null)
        {
            return;
        }
        _m_dAction();
        // Re-queuing after the action keeps the loop alive; once disabled, the next deal returns
        // without queuing, so the task drops out.
        GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(this);
    }
}
