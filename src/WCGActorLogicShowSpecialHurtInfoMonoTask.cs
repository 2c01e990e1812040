/*
 * Queues a special hurt tip, such as a dodge, for display on an actor's view on a later battle
 * tick. Both dealAction overloads skip an actor that is null or not visible, take a task from
 * WCGActorLogicShowSpecialHurtInfoTaskCache and fill it through the matching setInfo; the
 * two-argument form carries no extra text. _deal shows the tip only if the actor still has a view,
 * and discard returns the task to its cache.
 */
using UnityEngine;

public class WCGActorLogicShowSpecialHurtInfoMonoTask : _AWCGBasicTickMonoTask
{
	WCGActorLogic						_m_aActor;
	EWCGSpecialHurtTipType				_m_eHurtTip;
    string _m_sInfoStr;

    public WCGActorLogicShowSpecialHurtInfoMonoTask	()
    {
		_m_aActor		= null;
		_m_eHurtTip		= EWCGSpecialHurtTipType.DODGE;
        _m_sInfoStr     = null;
    }

    public static void dealAction	(WCGActorLogic _actor, EWCGSpecialHurtTipType _tipType)
	{
        if (_actor == null || !_actor.visable)
        {
            return;
        }

		WCGActorLogicShowSpecialHurtInfoMonoTask _task = WCGSingleton<WCGActorLogicShowSpecialHurtInfoTaskCache>.instance.popItem	();
		if (_task == null)
        {
			 Debug.LogError	("WCGActorLogicShowSpecialHurtInfoMonoTask pop Error!");
			return;
		}

		_task.setInfo	(_actor, _tipType);
		_AWCGGStageBattle.instance.BattleMgr.addTickTask	(_task);
    }

    public static void dealAction(WCGActorLogic _actor, EWCGSpecialHurtTipType _tipType, string _infoStr)
    {
        if (_actor == null || !_actor.visable)
        {
            return;
        }

        WCGActorLogicShowSpecialHurtInfoMonoTask _task = WCGSingleton<WCGActorLogicShowSpecialHurtInfoTaskCache>.instance.popItem();
        // This overload drops the request silently when the cache yields nothing, while the
        // two-argument form logs an error first.
        if (_task == null)
        {
            return;
        }

        _task.setInfo(_actor, _tipType, _infoStr);
        _AWCGGStageBattle.instance.BattleMgr.addTickTask(_task);
    }

    public void setInfo		(WCGActorLogic _actor, EWCGSpecialHurtTipType _tipType)
    {
		_m_aActor		    = _actor;
		_m_eHurtTip			= _tipType;
        // A pooled task may still hold text from an earlier use, so this overload clears it
        // explicitly.
        _m_sInfoStr         = null;
    }

    public void setInfo(WCGActorLogic _actor, EWCGSpecialHurtTipType _tipType, string _infoStr)
    {
        _m_aActor = _actor;
        _m_eHurtTip = _tipType;
        _m_sInfoStr = _infoStr;
    }

    /// <summary>
    /// The tip type is left as it is, because both setInfo overloads overwrite it before the task
    /// is queued again.
    /// </summary>
    public void reset()
    {
		_m_aActor		= null;
        _m_sInfoStr     = null;
    }

    protected override void _deal()
    {
        if (_m_aActor != null && _m_aActor.ActorView != null)
        {
			_m_aActor.ActorView.showSpeciHurtInfo	(_m_eHurtTip, _m_sInfoStr);
        }
    }

    public override void discard()
    {
		WCGSingleton<WCGActorLogicShowSpecialHurtInfoTaskCache>.instance.pushBackCacheItem	(this);
    }

}
