/// <summary>
/// Ordinary-queue notice dealer that asks the task manager to show the new-task notice, with
/// setDealerDone as its completion callback. It can always show, and priority notices may start
/// while it is showing.
/// </summary>
public class WCGNoticeDealer_NewTaskShow : _AWCGUINoticeDealer
{
    //public properties - 
    public override bool canCurShow { get { return true; } }
    public override bool canPlayPriority { get { return true; } }
    public override bool isPriorityDealer { get { return false; } }
    //public methods - 
    public override void showNotice()
    {
        WCGSingleton<WCGTaskMgr>.instance.tryShowNewTaskNotice(setDealerDone);
    }
    //------------------------------------------------------------------------------------------------------------------------------
    public WCGNoticeDealer_NewTaskShow()
    {

    }
    //------------------------------------------------------------------------------------------------------------------------------
    protected override void _onDealerDone()
    {

    }
}
