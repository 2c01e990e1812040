/*
 * Pools WCGResourceCountChgMonoTask objects. init gets a throwaway template, _createItem builds
 * each item fresh, and the reset and discard hooks both clear items with reset().
 */
using GarvaFen;

public class WCGResourceCountChgTaskCache : _AALUnsafeCacheController<WCGResourceCountChgMonoTask, WCGResourceCountChgMonoTask>
{
    public WCGResourceCountChgTaskCache()
        : base(8, 32)
    {
        init(new WCGResourceCountChgMonoTask());
    }

    protected override WCGResourceCountChgMonoTask _createItem(WCGResourceCountChgMonoTask _template)
    {
        return new WCGResourceCountChgMonoTask();
    }

    protected override string _warningTxt
    {
        get { return "WCGResourceCountChgTaskCache"; }
    }

    protected override void _discardItem(WCGResourceCountChgMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGResourceCountChgMonoTask _template)
    {

    }

    protected override void _resetItem(WCGResourceCountChgMonoTask _item)
    {
        _item.reset();
    }
}
