/*
 * Pools WCGTeamValueTypeChgMonoTask objects for its dealAction. Items are created fresh without
 * the template, and both the reset and discard hooks call reset() to restore the default team,
 * type and value.
 */
using GarvaFen;

public class WCGTeamValueTypeChgTaskCache : _AALUnsafeCacheController<WCGTeamValueTypeChgMonoTask, WCGTeamValueTypeChgMonoTask>
{
    public WCGTeamValueTypeChgTaskCache() : base(2, 8)
    {
        init(new WCGTeamValueTypeChgMonoTask());
    }

    protected override WCGTeamValueTypeChgMonoTask _createItem(WCGTeamValueTypeChgMonoTask _template)
    {
        return new WCGTeamValueTypeChgMonoTask();
    }

    protected override string _warningTxt
    {
        get { return "WCGTeamValueTypeChgMonoTask"; }
    }

    protected override void _discardItem(WCGTeamValueTypeChgMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGTeamValueTypeChgMonoTask _template)
    {
        
    }

    protected override void _resetItem(WCGTeamValueTypeChgMonoTask _item)
    {
        _item.reset();
    }
}
