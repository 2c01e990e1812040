/// <summary>
/// Priority-queue notice dealer that shows the player's item-notice manager and passes
/// setDealerDone so the priority chain continues when it finishes. It can always show;
/// canPlayPriority is read only for ordinary dealers, so its false value has no effect.
/// </summary>
public class WCGNoticeDealer_GetItem : _AWCGUINoticeDealer
{
    //public properties - 
    public override bool canCurShow { get { return true; } }
    public override bool canPlayPriority { get { return false; } }
    public override bool isPriorityDealer { get { return true; } }
    //public methods - 
    public override void showNotice()
    {
        WCGSingleton<WCGPlayerMgr>.instance.getItemNoticeMgr.showNotice(setDealerDone);
    }
    //------------------------------------------------------------------------------------------------------------------------------
    public WCGNoticeDealer_GetItem()
    {

    }
    //------------------------------------------------------------------------------------------------------------------------------
    protected override void _onDealerDone()
    {

    }
}
