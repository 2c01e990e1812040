/*
 * Shows an added battle special notice through the WCGGGUIAddSceneBattleSpecialNotice singleton on
 * a later battle tick. dealAction fills a pooled task from WCGShowAddNoticeTaskCache with the
 * notice info and its content string and queues it, and discard returns the task to the cache.
 */
using UnityEngine;

public class WCGShowAddNoticeMonoTask : _AWCGBasicTickMonoTask
{
	WCGBattleSpecialNoticeInfo	_m_nNoticeInfo;
	string						_m_sContent;

	public WCGShowAddNoticeMonoTask()
	{
		// _m_sContent is not set here, so it starts as null, the default for a string field.
		_m_nNoticeInfo	= null;
	}

	public static void dealAction(WCGBattleSpecialNoticeInfo _info, string _string)
	{
		WCGShowAddNoticeMonoTask _task = WCGSingleton<WCGShowAddNoticeTaskCache>.instance.popItem();
		if (_task == null)
		{
			 Debug.LogError	("WCGShowAddNoticeMonoTask pop Error!");
			return;
		}

		_task.setInfo(_info, _string);
		_AWCGGStageBattle.instance.BattleMgr.addTickTask	(_task);
	}

	public void setInfo(WCGBattleSpecialNoticeInfo _info, string _string)
	{
		_m_nNoticeInfo = _info;
		_m_sContent = _string;
	}

    public void reset()
    {
		_m_nNoticeInfo	= null;
		_m_sContent = null;
    }

    protected override void _deal()
    {
		WCGSingleton<WCGGGUIAddSceneBattleSpecialNotice>.instance.showAddNotice	(_m_nNoticeInfo, _m_sContent);
    }

    public override void discard()
    {
		WCGSingleton<WCGShowAddNoticeTaskCache>.instance.pushBackCacheItem	(this);
    }

}
