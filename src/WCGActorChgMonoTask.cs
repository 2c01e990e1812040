/*
 * Defers an actor change on a battle team to the battle manager's tick queue. dealAction takes a
 * pooled task from the WCGActorChgCache singleton, stores the team, actor and change type through
 * setInfo, and queues it with addTickTask. _deal forwards the change to the team and then cancels
 * any pending skill use for that actor, and discard hands the task back to its cache.
 */
using UnityEngine;

public class WCGActorChgMonoTask : _AWCGBasicTickMonoTask
{
	WCGBattleTeam	_m_tTeam;
	WCGActorLogic	    _m_aActor;
	EWCGActorChgType	_m_eActorChgType;

	public WCGActorChgMonoTask()
	{
		_m_tTeam		= null;
		_m_aActor		= null;
		_m_eActorChgType		= EWCGActorChgType.NONE;
	}

	public static void dealAction(WCGBattleTeam _team, WCGActorLogic _actor, EWCGActorChgType _chgType)
	{
		WCGActorChgMonoTask _task = WCGSingleton<WCGActorChgCache>.instance.popItem();
		if (_task == null)
		{
			 Debug.LogError	("WCGPlayAudioMonoTask pop Error!");
			return;
		}

		_task.setInfo(_team, _actor, _chgType);
		_AWCGGStageBattle.instance.BattleMgr.addTickTask(_task);
	}

	public void setInfo(WCGBattleTeam _team, WCGActorLogic _actor, EWCGActorChgType _chgType)
	{
		_m_tTeam		= _team;
		_m_aActor		= _actor;
		_m_eActorChgType		= _chgType;
	}

    public void reset()
    {
		_m_tTeam		= null;
		_m_aActor		= null;
		_m_eActorChgType		= EWCGActorChgType.NONE;
    }

    protected override void _deal()
    {
        // The team is used without a null check, so dealAction must be given a non-null team.
        _m_tTeam._excuteChgCall  (_m_aActor, _m_eActorChgType);
		WCGSingleton<WCGUseHeroSkill>.instance.cancelUseSkill	(_m_aActor);
        
    }

    public override void discard()
    {
		WCGSingleton<WCGActorChgCache>.instance.pushBackCacheItem	(this);
    }

}
