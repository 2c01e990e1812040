/*
 * Pools WCGBattleTriggerMonoTask objects on the unsafe cache base. Each new item is
 * default-constructed rather than copied from the template, and both the reset and discard hooks
 * call reset().
 */
using GarvaFen;

public class WCGBattleTriggerTaskCache : _AALUnsafeCacheController<WCGBattleTriggerMonoTask, WCGBattleTriggerMonoTask>
{
    public WCGBattleTriggerTaskCache():base(2, 8)
    {
        init(new WCGBattleTriggerMonoTask());
    }

    protected override WCGBattleTriggerMonoTask _createItem(WCGBattleTriggerMonoTask _template)
    {
        return new WCGBattleTriggerMonoTask();
    }

    protected override string _warningTxt
    {
        get { return "WCGBattleTriggerMonoTask"; }
    }

    protected override void _discardItem(WCGBattleTriggerMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGBattleTriggerMonoTask _template)
    {
        
    }

    protected override void _resetItem(WCGBattleTriggerMonoTask _item)
    {
        _item.reset();
    }
}
