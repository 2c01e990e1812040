/// <summary>
/// Ordinary-queue notice dealer that runs the bag manager's automatic item use and hands it
/// setDealerDone as its completion callback. It can always show, and it keeps new priority notices
/// from starting while it is showing.
/// </summary>
public class WCGNoticeDealer_AutoUseBagItem : _AWCGUINoticeDealer
{
    //public properties - 
    public override bool canCurShow { get { return true; } }
    public override bool canPlayPriority { get { return false; } }
    public override bool isPriorityDealer { get { return false; } }
    //public methods - 
    public override void showNotice()
    {
        WCGSingleton<WCGBagMgr>.instance.realtryAutoUseItem(setDealerDone);
    }
    //------------------------------------------------------------------------------------------------------------------------------
    public WCGNoticeDealer_AutoUseBagItem()
    {

    }
    //------------------------------------------------------------------------------------------------------------------------------
    protected override void _onDealerDone()
    {

    }
}
