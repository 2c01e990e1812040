/*
 * Defers an actor scale change to the battle tick queue. dealAction pulls a task from
 * WCGActorScaleChgTaskCache, stores the target scale, the duration and the actor via setScale, and
 * queues it. _deal calls setScaleChg on the actor only while the actor still has a view, and reset
 * restores a scale of 1 and a time of zero before the task is reused.
 */
using UnityEngine;

public class WCGActorScaleChgMonoTask : _AWCGBasicTickMonoTask
{
	float	_m_fScale;
	float	_m_fScaleTime;

	WCGActorLogic _m_alActor;

	public WCGActorScaleChgMonoTask()
	{
		_m_fScale = 1.0f;
		_m_fScaleTime = 0.0f;
		_m_alActor = null;
	}

	public static void dealAction(float _scale, float _time, WCGActorLogic _actor)
	{
		WCGActorScaleChgMonoTask _task = WCGSingleton<WCGActorScaleChgTaskCache>.instance.popItem();
		if (_task == null)
		{
			 Debug.LogError	("WCGActorScaleChgTaskCache pop Error!");
			return;
		}

		_task.setScale(_scale, _time, _actor);
		_AWCGGStageBattle.instance.BattleMgr.addTickTask(_task);
	}

	public void setScale(float _scale, float _time, WCGActorLogic _actor)
	{
		_m_fScale = _scale;
		_m_fScaleTime = _time;
		_m_alActor = _actor;
	}

    public void reset()
    {
		_m_fScale = 1.0f;
		_m_fScaleTime = 0.0f;
		_m_alActor = null;
    }

    protected override void _deal()
    {
		if (_m_alActor == null || _m_alActor.ActorView == null) {
			return;
		}

		_m_alActor.setScaleChg (_m_fScale, _m_fScaleTime);
    }

    public override void discard()
    {
		WCGSingleton<WCGActorScaleChgTaskCache>.instance.pushBackCacheItem	(this);
    }

}
