/*
 * Summons a team unit at an offset from a named map point. The team is the effect target's own
 * team, or its camp's ShareTeam when campInfo is present; a null team ends the effect. The point
 * is looked up by id in the map reference data, and a missing point logs an error and stops. The
 * unit's type, actor id, level and position go to createTeamUnity in the defence state.
 */
using UnityEngine;

/// <summary>
/// 传送门召唤单人单位处理器
/// </summary>
public class SummonPointShareDealer : EffectDealer
{
    public SummonPointShareDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.SUMMON_POINT_SHARE;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGBattleTeam realTeam = effectTarget.BelongTeam;
        if (effectTarget.BelongTeam.campInfo != null)
        {
            realTeam = effectTarget.BelongTeam.campInfo.ShareTeam;
        }
        if (realTeam == null)
        {
            return;
        }

        WCGEffectSummonPointShare effect = _effectInfo as WCGEffectSummonPointShare;
        WCGPointObj point = realTeam.BattleMgr.MapRef.getPoint(effect.PointId);
        if (null == point)
        {
            Debug.LogError("Can not find point for Id: " + effect.PointId);
            return;
        }
        // The position is the point's coordinates plus variable offsets. For example, a point at
        // (100, 40) with a PosX result of 5 and a PosZ result of -10 gives (105, 30).
        DLMapPos summonPos = new DLMapPos(point.pos.x + DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, effect.PosX, _variableInfo, _timeline)),
                                          point.pos.z + DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, effect.PosZ, _variableInfo, _timeline)));
        // The level is the config base plus the variable result cast to int.
        int level = effect.Level + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, effect.LevelVariable, _variableInfo, _timeline);
        _battleMgr.createTeamUnity(realTeam, effect.UnitType, effect.ActorID, level, 0, null, EWCGActorOpState.DEFENCE, summonPos, _deep, _timeline);
    }
}
