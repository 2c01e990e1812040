/*
 * Defers a trigger check at a map cell to the battle tick queue. dealAction copies the x and z of
 * the DLMapPos into plain ints, together with the logic time in milliseconds, and then queues a
 * pooled task from WCGBattleTriggerTaskCache. _deal passes those three values to the trigger
 * manager's doTrigger, and discard returns the task to the cache.
 */
using UnityEngine;

public class WCGBattleTriggerMonoTask : _AWCGBasicTickMonoTask
{
	WCGBattleTriggerMgr _m_tmTriggerMgr;
	int _m_iX;
	int _m_iZ;

	long _m_lLogicTime;

	public WCGBattleTriggerMonoTask()
	{
		_m_tmTriggerMgr = null;
		_m_iX = 0;
		_m_iZ = 0;
		_m_lLogicTime = 0;
	}

	public static void dealAction(WCGBattleTriggerMgr _triggerMgr, DLMapPos _pos, long _logicTimeMs)
	{
		WCGBattleTriggerMonoTask _task = WCGSingleton<WCGBattleTriggerTaskCache>.instance.popItem();
		if (_task == null)
		{
			 Debug.LogError	("WCGBattleTriggerMonoTask pop Error!");
			return;
		}

		_task.setInfo(_triggerMgr, _pos.x, _pos.z, _logicTimeMs);
		_AWCGGStageBattle.instance.BattleMgr.addTickTask(_task);
	}

	public void setInfo(WCGBattleTriggerMgr _triggerMgr, int _x, int _z, long _logicTimeMs)
	{
		_m_tmTriggerMgr = _triggerMgr;
		_m_iX = _x;
		_m_iZ = _z;
		_m_lLogicTime = _logicTimeMs;
	}

    public void reset()
    {
		_m_tmTriggerMgr = null;
		_m_iX = 0;
		_m_iZ = 0;
		_m_lLogicTime = 0;
    }

    protected override void _deal()
    {
		_m_tmTriggerMgr.doTrigger(_m_iX, _m_iZ, _m_lLogicTime);
    }

    public override void discard()
    {
		WCGSingleton<WCGBattleTriggerTaskCache>.instance.pushBackCacheItem	(this);
    }

}
