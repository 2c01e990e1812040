/// <summary>
/// Base for one queued notice. Subclasses declare which list the notice joins, whether it can show
/// now, and whether priority notices may run alongside it. When finished, subclasses call
/// setDealerDone, which runs _onDealerDone and asks the manager for the next notice of the matching
/// kind.
/// </summary>
public abstract class _AWCGUINoticeDealer
{
    public abstract bool isPriorityDealer { get; }
    public abstract bool canPlayPriority { get; }
    public abstract bool canCurShow { get; }

    public abstract void showNotice();
    //------------------------------------------------------------------------------
    protected _AWCGUINoticeDealer()
    {

    }
    //------------------------------------------------------------------------------
    public void setDealerDone()
    {
        _onDealerDone();
        if (isPriorityDealer)
        {
            WCGSingleton<WCGUINoticeMgr>.instance.popNextPriorityNotice();
        }
        else
        {
            WCGSingleton<WCGUINoticeMgr>.instance.popNextNoPriorityNotice();
        }
    }
    protected abstract void _onDealerDone();
}
