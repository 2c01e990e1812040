/*
 * Pools WCGCommonActionMonoTask objects, with the largest base arguments of the pools here. New
 * items ignore the template, and both the reset and discard hooks clear each one with reset().
 */
using GarvaFen;

public class WCGCommonActionTaskCache : _AALUnsafeCacheController<WCGCommonActionMonoTask, WCGCommonActionMonoTask>
{

    public WCGCommonActionTaskCache()
        : base(256, 512)
    {
        init(new WCGCommonActionMonoTask());
    }

    protected override WCGCommonActionMonoTask _createItem(WCGCommonActionMonoTask _template)
    {
        return new WCGCommonActionMonoTask();
    }

    protected override string _warningTxt
    {
        get { return "WCGCommonActionMonoTask"; }
    }

    protected override void _discardItem(WCGCommonActionMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGCommonActionMonoTask _template)
    {

    }

    protected override void _resetItem(WCGCommonActionMonoTask _item)
    {
        _item.reset();
    }
}
