/*
 * Plays an actor's be-damaged effects on a later battle tick, passing along a damage factor.
 * dealAction ignores a null actor, fills a task from WCGShowBeDamageEffectTaskCache and queues it.
 * _deal calls showBeDamageEffects only when both the actor and its view still exist, so an actor
 * whose view is gone by then is skipped.
 */
using UnityEngine;

public class WCGShowBeDamageEffectsMonoTask : _AWCGBasicTickMonoTask
{
	WCGActorLogic						_m_aActor;
	float				_m_fDamageFactor;

	public WCGShowBeDamageEffectsMonoTask()
	{
		_m_aActor = null;
		_m_fDamageFactor = 0.0f;
	}

	public static void dealAction(WCGActorLogic _actor, float _damageFactor)
	{
		if (_actor == null)
		{
			return;
		}

		WCGShowBeDamageEffectsMonoTask _task = WCGSingleton<WCGShowBeDamageEffectTaskCache>.instance.popItem();
		if (_task == null)
		{
			 Debug.LogError	("WCGShowBeDamageEffectsMonoTask pop Error!");
			return;
		}

		_task.setInfo(_actor, _damageFactor);
		_AWCGGStageBattle.instance.BattleMgr.addTickTask	(_task);
	}

	public void setInfo(WCGActorLogic _actor, float _damageFactor)
    {
		_m_aActor			= _actor;
		_m_fDamageFactor	= _damageFactor;
    }

    public void reset()
    {
		_m_aActor			= null;
		_m_fDamageFactor	= 0.0f;
    }

    protected override void _deal()
    {
        if (_m_aActor != null && _m_aActor.ActorView != null)
        {
			_m_aActor.ActorView.showBeDamageEffects 	(_m_fDamageFactor);
        }
    }

    public override void discard()
    {
		WCGSingleton<WCGShowBeDamageEffectTaskCache>.instance.pushBackCacheItem	(this);
    }

}
