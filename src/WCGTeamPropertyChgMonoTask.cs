/*
 * Defers a team property change to the battle tick queue. dealAction takes a task from
 * WCGTeamPropertyChgTaskCache, stores the team, property type and new value, and queues it; _deal
 * then hands the type and value to the team's dealPropertyChg.
 */
using UnityEngine;

public class WCGTeamPropertyChgMonoTask : _AWCGBasicTickMonoTask
{
	WCGBattleTeam	_m_tTeam;
	EWCGTeamPropertyType	_m_ePropertyType;
    long	_m_fValue;

	public WCGTeamPropertyChgMonoTask()
	{
		_m_tTeam		    = null;
		_m_ePropertyType	= EWCGTeamPropertyType.NONE;
		_m_fValue		    = 0;
	}

	public static void dealAction(WCGBattleTeam _team, EWCGTeamPropertyType _type, long _newValue)
	{
		WCGTeamPropertyChgMonoTask _task = WCGSingleton<WCGTeamPropertyChgTaskCache>.instance.popItem();
		if (_task == null)
		{
			 Debug.LogError	("WCGTeamPropertyChgMonoTask pop Error!");
			return;
		}

		_task.setInfo(_team, _type, _newValue);
		_AWCGGStageBattle.instance.BattleMgr.addTickTask(_task);
	}

	public void setInfo(WCGBattleTeam _team, EWCGTeamPropertyType _type, long _newValue)
	{
		_m_tTeam		    = _team;
		_m_ePropertyType	= _type;
		_m_fValue		    = _newValue;
	}

    public void reset()
    {
		_m_tTeam		    = null;
		_m_ePropertyType	= EWCGTeamPropertyType.NONE;
		_m_fValue		    = 0;
    }

    protected override void _deal()
    {
        // The team is used without a null check, so dealAction must receive a non-null team.
        _m_tTeam.dealPropertyChg( _m_ePropertyType, _m_fValue);
    }

    public override void discard()
    {
		WCGSingleton<WCGTeamPropertyChgTaskCache>.instance.pushBackCacheItem	(this);
    }

}
