/*
 * Pools WCGTeamSkillPromptMonoTask objects for dealAction on _AALCacheController rather than the
 * unsafe base the other pools use. It therefore also overrides _discard, here with nothing to do,
 * while the reset and discard item hooks call reset().
 */
using GarvaFen;

public class WCGTeamSkillPromptTaskCache : _AALCacheController<WCGTeamSkillPromptMonoTask, WCGTeamSkillPromptMonoTask>
{
    public WCGTeamSkillPromptTaskCache():base(2, 20)
    {
        init(new WCGTeamSkillPromptMonoTask());
    }

    protected override WCGTeamSkillPromptMonoTask _createItem(WCGTeamSkillPromptMonoTask _template)
    {
        return new WCGTeamSkillPromptMonoTask();
    }

    protected override string _warningTxt
    {
        get { return "WCGTeamSkillPromptMonoTask"; }
    }

    protected override void _discardItem(WCGTeamSkillPromptMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGTeamSkillPromptMonoTask _template)
    {
        
    }

    protected override void _resetItem(WCGTeamSkillPromptMonoTask _item)
    {
        _item.reset();
    }

    protected override void _discard()
    {
        
    }
}
