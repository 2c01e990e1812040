/*
 * Runs an arbitrary Action on a later battle tick. dealAction wraps it in a pooled task from
 * WCGCommonActionTaskCache and queues it, and _deal invokes it once if it is not null.
 */
using UnityEngine;
using System;

public class WCGCommonActionMonoTask : _AWCGBasicTickMonoTask
{
	Action _m_dAction;

	public WCGCommonActionMonoTask()
	{
		_m_dAction = null;
	}

	public static void dealAction(Action _action)
	{
		WCGCommonActionMonoTask _task = WCGSingleton<WCGCommonActionTaskCache>.instance.popItem();
		if (_task == null)
		{
			 Debug.LogError	("WCGCommonActionTaskCache pop Error!");
			return;
		}

		_task.setAction(_action);
		_AWCGGStageBattle.instance.BattleMgr.addTickTask	(_task);
	}

	public void setAction(Action _action)
	{
		_m_dAction = _action;
	}

    public void reset()
    {
		_m_dAction = null;
    }

    protected override void _deal()
    {
		if (_m_dAction != null)
			_m_dAction();

		// Clearing the delegate after the call means the pooled task no longer holds it or
		// anything it captured.
		_m_dAction = null;
    }

    public override void discard()
    {
		WCGSingleton<WCGCommonActionTaskCache>.instance.pushBackCacheItem	(this);
    }

}
