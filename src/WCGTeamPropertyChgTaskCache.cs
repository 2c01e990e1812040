/*
 * Pools WCGTeamPropertyChgMonoTask objects on the unsafe cache base. Each new item comes from the
 * default constructor, and both the reset and discard hooks call reset() on it.
 */
using GarvaFen;

public class WCGTeamPropertyChgTaskCache : _AALUnsafeCacheController<WCGTeamPropertyChgMonoTask, WCGTeamPropertyChgMonoTask>
{
    public WCGTeamPropertyChgTaskCache() : base(4, 16)
    {
        init(new WCGTeamPropertyChgMonoTask());
    }

    protected override WCGTeamPropertyChgMonoTask _createItem(WCGTeamPropertyChgMonoTask _template)
    {
        return new WCGTeamPropertyChgMonoTask();
    }

    protected override string _warningTxt
    {
        get { return "WCGTeamPropertyChgMonoTask"; }
    }

    protected override void _discardItem(WCGTeamPropertyChgMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGTeamPropertyChgMonoTask _template)
    {
        
    }

    protected override void _resetItem(WCGTeamPropertyChgMonoTask _item)
    {
        _item.reset();
    }
}
