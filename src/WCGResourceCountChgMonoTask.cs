/*
 * Reports an actor resource count change, with a tip type, to listeners on a later battle tick.
 * dealAction skips a null manager, takes a task from WCGResourceCountChgTaskCache, stores the
 * resource type, tip type, current value and change amount, and queues it. _deal passes all four
 * to the manager's onResourceCountChg callback, and discard returns the task to its cache.
 */
using UnityEngine;

public class WCGResourceCountChgMonoTask : _AWCGBasicTickMonoTask
{
	WCGActorResourceMgr		_m_rmResourceMgr;
	EWCGResouceType	_m_eType;
    EWCGResourceTipType _m_eTipType;
    long	_m_fCurValue;
    long	_m_fChgValue;

	public WCGResourceCountChgMonoTask()
	{
		_m_rmResourceMgr	= null;
		_m_eType			= EWCGResouceType.GOLD;
        _m_eTipType			= EWCGResourceTipType.ADD;
		_m_fCurValue		= 0;
		_m_fChgValue		= 0;
	}

	public static void dealAction(WCGActorResourceMgr _resMgr, EWCGResouceType _type, EWCGResourceTipType _tipType, long _curValue, long _chgValue)
	{
		if (_resMgr == null)
			return;

		WCGResourceCountChgMonoTask _task = WCGSingleton<WCGResourceCountChgTaskCache>.instance.popItem();
		if (_task == null)
		{
			 Debug.LogError	("WCGResourceCountChgMonoTask pop Error!");
			return;
		}

		_task.setInfo(_resMgr, _type, _tipType, _curValue, _chgValue);
		_AWCGGStageBattle.instance.BattleMgr.addTickTask	(_task);
	}

	public void setInfo(WCGActorResourceMgr _resMgr, EWCGResouceType _type, EWCGResourceTipType _tipType, long _curValue, long _chgValue)
	{
		_m_rmResourceMgr	= _resMgr;
		_m_eType			= _type;
		_m_eTipType			= _tipType;
		_m_fCurValue		= _curValue;
		_m_fChgValue		= _chgValue;
	}

    /// <summary>
    /// These defaults match the constructor: GOLD, ADD and zero for both values.
    /// </summary>
    public void reset()
    {
		_m_rmResourceMgr	= null;
		_m_eType			= EWCGResouceType.GOLD;
		_m_eTipType			= EWCGResourceTipType.ADD;
		_m_fCurValue		= 0;
		_m_fChgValue		= 0;
    }

    protected override void _deal()
    {
		// Nothing is sent when the manager is unset, the stage battle instance is gone, or no
		// handler is attached to onResourceCountChg.
		if (_m_rmResourceMgr != null && _AWCGGStageBattle.instance != null && _m_rmResourceMgr.onResourceCountChg != null)
			_m_rmResourceMgr.onResourceCountChg		(_m_eType, _m_eTipType, _m_fCurValue, _m_fChgValue);
    }

    public override void discard()
    {
		WCGSingleton<WCGResourceCountChgTaskCache>.instance.pushBackCacheItem	(this);
    }

}
