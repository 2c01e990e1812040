/*
 * Pools WCGTeamSkillAddMonoTask objects on the unsafe cache base. Items are built without the
 * template, and both the reset and discard hooks clear them with reset().
 */
using GarvaFen;

public class WCGTeamSkillAddTaskCache : _AALUnsafeCacheController<WCGTeamSkillAddMonoTask, WCGTeamSkillAddMonoTask>
{

    public WCGTeamSkillAddTaskCache():base(2, 8)
    {
        init(new WCGTeamSkillAddMonoTask());
    }

    protected override WCGTeamSkillAddMonoTask _createItem(WCGTeamSkillAddMonoTask _template)
    {
        return new WCGTeamSkillAddMonoTask();
    }

    protected override string _warningTxt
    {
        get { return "WCGTeamSkillAddMonoTask"; }
    }

    protected override void _discardItem(WCGTeamSkillAddMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGTeamSkillAddMonoTask _template)
    {
        
    }

    protected override void _resetItem(WCGTeamSkillAddMonoTask _item)
    {
        _item.reset();
    }
}
