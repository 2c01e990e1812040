/*
 * Defers adding a team skill to the battle tick queue. dealAction fills a task from
 * WCGTeamSkillAddTaskCache with the skill manager and the skill object, and _deal invokes the
 * manager's AddTeamSkill callback with that object when a handler is attached.
 */
using UnityEngine;

public class WCGTeamSkillAddMonoTask : _AWCGBasicTickMonoTask
{
	WCGTeamSkillMgr _m_tmTriggerMgr;
	TeamSkillObj _m_soSkillObj;

	public WCGTeamSkillAddMonoTask()
	{
		_m_tmTriggerMgr = null;
		_m_soSkillObj = null;
	}

	public static void dealAction(WCGTeamSkillMgr _teamSkillMgr, TeamSkillObj _skillObj)
	{
		WCGTeamSkillAddMonoTask _task = WCGSingleton<WCGTeamSkillAddTaskCache>.instance.popItem();
		if (_task == null)
		{
			 Debug.LogError	("WCGTeamSkillAddMonoTask pop Error!");
			return;
		}

		_task.setInfo(_teamSkillMgr, _skillObj);
		_AWCGGStageBattle.instance.BattleMgr.addTickTask(_task);
	}

	public void setInfo(WCGTeamSkillMgr _teamSkillMgr, TeamSkillObj _skillObj)
	{
		_m_tmTriggerMgr = _teamSkillMgr;
		_m_soSkillObj = _skillObj;
	}

    public void reset()
    {
		_m_tmTriggerMgr = null;
		_m_soSkillObj = null;
    }

    protected override void _deal()
    {
		// Only the callback is null-checked, not the manager, so dealAction must be given a
		// non-null manager.
		if (_m_tmTriggerMgr.AddTeamSkill != null) {
			_m_tmTriggerMgr.AddTeamSkill (_m_soSkillObj);
		}
    }

    public override void discard()
    {
		WCGSingleton<WCGTeamSkillAddTaskCache>.instance.pushBackCacheItem	(this);
    }

}
