/*
 * Shows a translated stage text notice on a later tick. dealAction queues a pooled task from
 * WCGStageTranslateTxtNoticeTaskCache that holds the notice string.
 */
using UnityEngine;

public class WCGStageTranslateTxtNoticeMonoTask : _AWCGBasicTickMonoTask
{
	string _m_sNotice;

	public WCGStageTranslateTxtNoticeMonoTask()
	{
		_m_sNotice = string.Empty;
	}

	public static void dealAction(string _notice)
	{
		WCGStageTranslateTxtNoticeMonoTask _task = WCGSingleton<WCGStageTranslateTxtNoticeTaskCache>.instance.popItem();
		if (_task == null)
		{
			Debug.LogError("WCGStageShowMiniMapNoticeMonoTask pop Error!");
			return;
		}

		_task.setInfo(_notice);
		_AWCGGStageBattle.instance.BattleMgr.addTickTask(_task);
	}

	public void setInfo(string _notice)
	{
		_m_sNotice = _notice;
	}

	public void reset()
	{
		_m_sNotice = string.Empty;
	}

	protected override void _deal()
	{
		// Translation through WCGTextTranslate.getLanguage happens when the task is dealt, not
		// when it is queued, so the language in effect on that tick is the one used.
		_AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_sNotice));
	}

	public override void discard()
	{
		WCGSingleton<WCGStageTranslateTxtNoticeTaskCache>.instance.pushBackCacheItem(this);
	}
}
