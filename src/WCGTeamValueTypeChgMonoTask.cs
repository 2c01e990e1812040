/*
 * Queues a change of one team value for the battle tick. dealAction pops a pooled task and stores
 * team, value type and value. When it runs, the task calls the team's TeamValueTypeChg delegate,
 * and the base deal then returns it to WCGTeamValueTypeChgTaskCache.
 */
using UnityEngine;
public class WCGTeamValueTypeChgMonoTask : _AWCGBasicTickMonoTask 
{
    WCGBattleTeam _m_tTeam;
    EWCGTeamValueType _m_eValueType;
    long _m_fValue;

    public WCGTeamValueTypeChgMonoTask()
    {
        _m_tTeam = null;
        // ID with value 0 is the cleared state that both the constructor and reset() leave behind.
        _m_eValueType = EWCGTeamValueType.ID;
        _m_fValue = 0L;
    }

    public static void dealAction(WCGBattleTeam _team, EWCGTeamValueType _valueType, long _value)
    {
        WCGTeamValueTypeChgMonoTask a;
        a = WCGSingleton<WCGTeamValueTypeChgTaskCache>.instance.popItem();
        if (a == null)
        {
            UnityEngine.Debug.LogError( "WCGTeamValueTypeChgMonoTask pop Error!");
            return;
        }
        a.setInfo(_team, _valueType, _value);
        _AWCGGStageBattle.instance.BattleMgr.addTickTask(a);
    }

    public void setInfo(WCGBattleTeam _team, EWCGTeamValueType _valueType, long _value)
    {
        _m_tTeam = _team;
        _m_eValueType = _valueType;
        _m_fValue = _value;
    }

    public void reset()
    {
        _m_tTeam = null;
        _m_eValueType = EWCGTeamValueType.ID;
        _m_fValue = 0L;
    }

    protected override void _deal()
    {
        // A task with no team does nothing, but the base deal still discards it afterwards.
        if(_m_tTeam == null)
        {
            return;
        }
        // Skipped when no handler is attached, so the change is dropped.
        if (_m_tTeam.TeamValueTypeChg != null)
        {
            _m_tTeam.TeamValueTypeChg(_m_eValueType, _m_fValue);
        }
    }

    public override void discard()
    {
        WCGSingleton<WCGTeamValueTypeChgTaskCache>.instance.pushBackCacheItem(this);
    }
}
