/*
 * Pools WCGTeamSkillRemoveMonoTask objects on the unsafe cache base. Each item comes from the
 * default constructor, and both the reset and discard hooks run reset() on it.
 */
using GarvaFen;

public class WCGTeamSkillRemoveTaskCache : _AALUnsafeCacheController<WCGTeamSkillRemoveMonoTask, WCGTeamSkillRemoveMonoTask>
{
    public WCGTeamSkillRemoveTaskCache()
        : base(2, 8)
    {
        init(new WCGTeamSkillRemoveMonoTask());
    }

    protected override WCGTeamSkillRemoveMonoTask _createItem(WCGTeamSkillRemoveMonoTask _template)
    {
        return new WCGTeamSkillRemoveMonoTask();
    }

    protected override string _warningTxt
    {
        get { return "WCGTeamSkillRemoveMonoTask"; }
    }

    protected override void _discardItem(WCGTeamSkillRemoveMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGTeamSkillRemoveMonoTask _template)
    {
        
    }

    protected override void _resetItem(WCGTeamSkillRemoveMonoTask _item)
    {
        _item.reset();
    }
}
