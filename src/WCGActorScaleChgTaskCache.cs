/*
 * Pools WCGActorScaleChgMonoTask objects, with the largest base arguments of the small pools here.
 * Items are built fresh without copying the template, and both the reset and discard hooks call
 * reset() on them.
 */
using GarvaFen;

public class WCGActorScaleChgTaskCache : _AALUnsafeCacheController<WCGActorScaleChgMonoTask, WCGActorScaleChgMonoTask>
{
    public WCGActorScaleChgTaskCache():base(128, 256)
    {
        init(new WCGActorScaleChgMonoTask());
    }

    protected override WCGActorScaleChgMonoTask _createItem(WCGActorScaleChgMonoTask _template)
    {
        return new WCGActorScaleChgMonoTask();
    }

    protected override string _warningTxt
    {
        get { return "WCGActorScaleChgTaskCache"; }
    }

    protected override void _discardItem(WCGActorScaleChgMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGActorScaleChgMonoTask _template)
    {
        
    }

    protected override void _resetItem(WCGActorScaleChgMonoTask _item)
    {
        _item.reset();
    }
}
