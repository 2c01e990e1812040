/*
 * Pools WCGActorLogicShowSpecialHurtInfoMonoTask objects on the unsafe cache base. Every new item
 * is a fresh default instance, and the reset and discard hooks both clear it with reset().
 */
using GarvaFen;

public class WCGActorLogicShowSpecialHurtInfoTaskCache : _AALUnsafeCacheController<WCGActorLogicShowSpecialHurtInfoMonoTask, WCGActorLogicShowSpecialHurtInfoMonoTask>
{
    public WCGActorLogicShowSpecialHurtInfoTaskCache()
        : base(8, 32)
    {
        // init must receive a template before the pool is used; since _createItem ignores it and
        // _onInit is empty, any fresh instance will do.
        init(new WCGActorLogicShowSpecialHurtInfoMonoTask());
    }

    protected override WCGActorLogicShowSpecialHurtInfoMonoTask _createItem(WCGActorLogicShowSpecialHurtInfoMonoTask _template)
    {
        return new WCGActorLogicShowSpecialHurtInfoMonoTask();
    }

    protected override string _warningTxt
    {
        get { return "WCGActorLogicShowSpecialHurtInfoTaskCache"; }
    }

    protected override void _discardItem(WCGActorLogicShowSpecialHurtInfoMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGActorLogicShowSpecialHurtInfoMonoTask _template)
    {

    }

    protected override void _resetItem(WCGActorLogicShowSpecialHurtInfoMonoTask _item)
    {
        _item.reset();
    }
}
