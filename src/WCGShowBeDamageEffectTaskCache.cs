/*
 * Pools WCGShowBeDamageEffectsMonoTask objects. Fresh items come from the default constructor, and
 * the reset and discard hooks both run reset(), so pooled effect tasks carry no earlier state.
 */
using GarvaFen;

public class WCGShowBeDamageEffectTaskCache : _AALUnsafeCacheController<WCGShowBeDamageEffectsMonoTask, WCGShowBeDamageEffectsMonoTask>
{
    public WCGShowBeDamageEffectTaskCache()
        : base(8, 32)
    {
        init(new WCGShowBeDamageEffectsMonoTask());
    }

    protected override WCGShowBeDamageEffectsMonoTask _createItem(WCGShowBeDamageEffectsMonoTask _template)
    {
        return new WCGShowBeDamageEffectsMonoTask();
    }

    protected override string _warningTxt
    {
        get { return "WCGShowBeDamageEffectsMonoTask"; }
    }

    protected override void _discardItem(WCGShowBeDamageEffectsMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGShowBeDamageEffectsMonoTask _template)
    {

    }

    protected override void _resetItem(WCGShowBeDamageEffectsMonoTask _item)
    {
        _item.reset();
    }
}
