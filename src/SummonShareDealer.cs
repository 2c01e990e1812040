/*
 * Summons a team unit at a position computed from variables alone. The team is the effect target's
 * own team, or its camp's ShareTeam when campInfo is present; a null team ends the effect. The
 * unit type, actor id and level go to createTeamUnity in the defence state.
 */
using UnityEngine;

/// <summary>
/// 传送门召唤单人单位处理器
/// </summary>
public class SummonShareDealer : EffectDealer
{
    public SummonShareDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.SUMMON_SHARE;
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

        WCGEffectSummonShare effect = _effectInfo as WCGEffectSummonShare;
        // No base point is added here, unlike the point-based summon, so a variable that evaluates
        // to 0 places the unit at map coordinate 0 on that axis.
        DLMapPos summonPos = new DLMapPos(DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, effect.PosX, _variableInfo, _timeline)), 
                                          DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, effect.PosZ, _variableInfo, _timeline)));
        // The level is the config base plus the variable result cast to int; for example, Level 1
        // with a result of 4 gives level 5.
        int level = effect.Level + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, effect.LevelVariable, _variableInfo, _timeline);
        _battleMgr.createTeamUnity(realTeam, effect.UnitType, effect.ActorID, level, 0, null, EWCGActorOpState.DEFENCE, summonPos, _deep, _timeline);
    }
}
