/*
 * Pools WCGDiscardSfxMonoTask objects on the unsafe cache base. Items are created by the default
 * constructor without using the template, and both the reset and discard hooks call reset().
 */
using GarvaFen;

public class WCGDiscardSfxTaskCache : _AALUnsafeCacheController<WCGDiscardSfxMonoTask, WCGDiscardSfxMonoTask>
{

    public WCGDiscardSfxTaskCache()
        : base(128, 256)
    {
        init(new WCGDiscardSfxMonoTask());
    }

    protected override WCGDiscardSfxMonoTask _createItem(WCGDiscardSfxMonoTask _template)
    {
        return new WCGDiscardSfxMonoTask();
    }

    protected override string _warningTxt
    {
        get { return "WCGDiscardSfxTaskCache"; }
    }

    protected override void _discardItem(WCGDiscardSfxMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGDiscardSfxMonoTask _template)
    {

    }

    protected override void _resetItem(WCGDiscardSfxMonoTask _item)
    {
        _item.reset();
    }
}
