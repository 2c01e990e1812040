/*
 * Shows a stage text notice exactly as given, with no translation, on a later battle tick.
 * dealAction queues a pooled task from WCGStageTxtNoticeTaskCache holding the string, _deal passes
 * it to noticeTextInfo, and reset puts back an empty string before the task is reused.
 */
using UnityEngine;

public class WCGStageTxtNoticeMonoTask : _AWCGBasicTickMonoTask
{
	string	_m_sNotice;

	public WCGStageTxtNoticeMonoTask	()
    {
		_m_sNotice	= string.Empty;
	}

    public static void dealAction	(string _notice)
    {
		WCGStageTxtNoticeMonoTask _task = WCGSingleton<WCGStageTxtNoticeTaskCache>.instance.popItem	();
		if (_task == null)
        {
			 Debug.LogError	("WCGStageTxtNoticeMonoTask pop Error!");
			return;
		}

		_task.setInfo	(_notice);
		_AWCGGStageBattle.instance.BattleMgr.addTickTask	(_task);
    }

	public void setInfo		(string _notice)
    {
		_m_sNotice			= _notice;
    }

    public void reset()
    {
		_m_sNotice	= string.Empty;
    }

    protected override void _deal()
    {
		_AWCGGStageBattle.instance.noticeTextInfo	(_m_sNotice);
    }

    public override void discard()
    {
		WCGSingleton<WCGStageTxtNoticeTaskCache>.instance.pushBackCacheItem	(this);
    }

}
