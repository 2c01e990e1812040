/*
 * Reports a camp resource count change to listeners on a later battle tick instead of at once.
 * dealAction ignores a null manager, takes a task from WCGCampResourceCountChgTaskCache, stores
 * the resource type, current value and change amount, and queues it. _deal invokes the manager's
 * onResourceCountChg callback with those three values.
 */
using UnityEngine;

public class WCGCampResourceCountChgMonoTask : _AWCGBasicTickMonoTask
{
	WCGCampResourceMgr		_m_rmResourceMgr;
	EWCGCampResouceType	_m_eType;
    long	_m_fCurValue;
    long	_m_fChgValue;

	public WCGCampResourceCountChgMonoTask()
	{
		_m_rmResourceMgr	= null;
		_m_eType			= EWCGCampResouceType.SCORE;
		_m_fCurValue		= 0;
		_m_fChgValue		= 0;
	}

	public static void dealAction(WCGCampResourceMgr _resMgr, EWCGCampResouceType _type, long _curValue, long _chgValue)
	{
		if (_resMgr == null)
			return;

		WCGCampResourceCountChgMonoTask _task = WCGSingleton<WCGCampResourceCountChgTaskCache>.instance.popItem();
		if (_task == null)
		{
			 Debug.LogError	("WCGCampResourceCountChgMonoTask pop Error!");
			return;
		}

		_task.setInfo(_resMgr, _type, _curValue, _chgValue);
		_AWCGGStageBattle.instance.BattleMgr.addTickTask(_task);
	}

	public void setInfo(WCGCampResourceMgr _resMgr, EWCGCampResouceType _type, long _curValue, long _chgValue)
	{
		_m_rmResourceMgr	= _resMgr;
		_m_eType			= _type;
		_m_fCurValue		= _curValue;
		_m_fChgValue		= _chgValue;
	}

    public void reset()
    {
		_m_rmResourceMgr	= null;
		_m_eType			= EWCGCampResouceType.SCORE;
		_m_fCurValue		= 0;
		_m_fChgValue		= 0;
    }

    protected override void _deal()
    {
		// The callback fires only while a manager is set, the stage battle instance still exists
		// and a handler is attached; otherwise the update is dropped without any error.
		if (_m_rmResourceMgr != null && _AWCGGStageBattle.instance != null && _m_rmResourceMgr.onResourceCountChg != null)
			_m_rmResourceMgr.onResourceCountChg(_m_eType, _m_fCurValue, _m_fChgValue);
    }

    public override void discard()
    {
		WCGSingleton<WCGCampResourceCountChgTaskCache>.instance.pushBackCacheItem	(this);
    }

}
