/*
 * Shows a single battle special notice through the WCGGGUIAddSceneBattleSpecialNotice singleton on
 * a later battle tick, calling showSingleNotice rather than showAddNotice. dealAction fills a
 * pooled task from WCGShowSingleNoticeTaskCache with the notice info and content and queues it,
 * and discard returns the task to the cache.
 */
using UnityEngine;

public class WCGShowSingleNoticeMonoTask : _AWCGBasicTickMonoTask
{
	WCGBattleSpecialNoticeInfo	_m_nNoticeInfo;
	string						_m_sContent;

	public WCGShowSingleNoticeMonoTask()
	{
		_m_nNoticeInfo	= null;
	}

	public static void dealAction(WCGBattleSpecialNoticeInfo _info, string _string)
	{
		WCGShowSingleNoticeMonoTask _task = WCGSingleton<WCGShowSingleNoticeTaskCache>.instance.popItem();
		if (_task == null)
		{
			 Debug.LogError	("WCGShowSingleNoticeMonoTask pop Error!");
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
		WCGSingleton<WCGGGUIAddSceneBattleSpecialNotice>.instance.showSingleNotice	(_m_nNoticeInfo, _m_sContent);
    }

    public override void discard()
    {
		WCGSingleton<WCGShowSingleNoticeTaskCache>.instance.pushBackCacheItem	(this);
    }

}
