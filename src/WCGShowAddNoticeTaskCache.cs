/*
 * Pools WCGShowAddNoticeMonoTask objects on the unsafe cache base. Each new item is
 * default-constructed regardless of the template, and both the reset and discard hooks call
 * reset() on it.
 */
using GarvaFen;

public class WCGShowAddNoticeTaskCache : _AALUnsafeCacheController<WCGShowAddNoticeMonoTask, WCGShowAddNoticeMonoTask>
{
    public WCGShowAddNoticeTaskCache():base(2, 8)
    {
        init(new WCGShowAddNoticeMonoTask());
    }

    protected override WCGShowAddNoticeMonoTask _createItem(WCGShowAddNoticeMonoTask _template)
    {
        return new WCGShowAddNoticeMonoTask();
    }

    protected override string _warningTxt
    {
        get { return "WCGShowAddNoticeMonoTask"; }
    }

    protected override void _discardItem(WCGShowAddNoticeMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGShowAddNoticeMonoTask _template)
    {
        
    }

    protected override void _resetItem(WCGShowAddNoticeMonoTask _item)
    {
        _item.reset();
    }
}
