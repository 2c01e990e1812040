/*
 * Pools WCGActorChgMonoTask objects. New items are default-constructed and ignore the template,
 * and both the reset and discard hooks call reset() so no task state carries over.
 */
using GarvaFen;

public class WCGActorChgCache : _AALUnsafeCacheController<WCGActorChgMonoTask, WCGActorChgMonoTask>
{

    public WCGActorChgCache()
        : base(8, 32)
    {
        init(new WCGActorChgMonoTask());
    }

    protected override WCGActorChgMonoTask _createItem(WCGActorChgMonoTask _template)
    {
        return new WCGActorChgMonoTask();
    }

    protected override string _warningTxt
    {
        get { return "WCGActorChgMonoTask"; }
    }

    protected override void _discardItem(WCGActorChgMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGActorChgMonoTask _template)
    {

    }

    protected override void _resetItem(WCGActorChgMonoTask _item)
    {
        _item.reset();
    }
}
