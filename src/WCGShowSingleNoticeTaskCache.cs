/*
 * Pools WCGShowSingleNoticeMonoTask objects on the unsafe cache base. New items are
 * default-constructed rather than copied from the template, and both the reset and discard hooks
 * call reset().
 */
using GarvaFen;

public class WCGShowSingleNoticeTaskCache : _AALUnsafeCacheController<WCGShowSingleNoticeMonoTask, WCGShowSingleNoticeMonoTask>
{
    public WCGShowSingleNoticeTaskCache():base(2, 8)
    {
        init(new WCGShowSingleNoticeMonoTask());
    }

    protected override WCGShowSingleNoticeMonoTask _createItem(WCGShowSingleNoticeMonoTask _template)
    {
        return new WCGShowSingleNoticeMonoTask();
    }

    protected override string _warningTxt
    {
        get { return "WCGShowSingleNoticeMonoTask"; }
    }

    protected override void _discardItem(WCGShowSingleNoticeMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGShowSingleNoticeMonoTask _template)
    {
        
    }

    protected override void _resetItem(WCGShowSingleNoticeMonoTask _item)
    {
        _item.reset();
    }
}
