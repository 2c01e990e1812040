/*
 * Defers removing a team skill to the battle tick queue. dealAction fills a task from
 * WCGTeamSkillRemoveTaskCache with the skill manager and the skill object, and _deal invokes the
 * manager's RemoveTeamSkill callback with that object when a handler is attached.
 */
using UnityEngine;

public class WCGTeamSkillRemoveMonoTask : _AWCGBasicTickMonoTask
{
	WCGTeamSkillMgr _m_tmTriggerMgr;
	TeamSkillObj _m_soSkillObj;

	public WCGTeamSkillRemoveMonoTask()
	{
		_m_tmTriggerMgr = null;
		_m_soSkillObj = null;
	}

	public static void dealAction(WCGTeamSkillMgr _teamSkillMgr, TeamSkillObj _skillObj)
	{
		WCGTeamSkillRemoveMonoTask _task = WCGSingleton<WCGTeamSkillRemoveTaskCache>.instance.popItem();
		if (_task == null)
		{
			 Debug.LogError	("WCGTeamSkillRemoveMonoTask pop Error!");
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
		// Only the callback is null-checked, not the manager itself, so a non-null manager is
		// required when the task is queued.
		if (_m_tmTriggerMgr.RemoveTeamSkill != null) {
			_m_tmTriggerMgr.RemoveTeamSkill (_m_soSkillObj);
		}
    }

    public override void discard()
    {
		WCGSingleton<WCGTeamSkillRemoveTaskCache>.instance.pushBackCacheItem	(this);
    }

}
