/*
 * Locates a daily task entry for tutorial notices. readVariable parses the task id with
 * Int64.Parse, and getRect asks WCGGGUIWndDailyTask for that task's rect and passes on its success
 * flag.
 */
using UnityEngine;
using System;

public class WCGTutorialNoticeDailyTaskItemRectDealer : _AWCGTutorialNoticeRectDealer {

	private long _m_lTaskId = 0;

	public override EWCGTutorialNoticeRectType noticeRectType
	{
		get
		{
			return EWCGTutorialNoticeRectType.DAILY_TASK_RECT;
		}
	}

	public override bool getRect (out Rect _rect)
	{
		return WCGGGUIWndDailyTask.instance.getUIRectWithTaskID (_m_lTaskId, out _rect);
	}

	public static WCGTutorialNoticeDailyTaskItemRectDealer readVariable (string _str)
	{
		return new WCGTutorialNoticeDailyTaskItemRectDealer ()
		{
			_m_lTaskId = Int64.Parse(_str)
		};
	}
}
