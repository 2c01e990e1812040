/// <summary>
/// SummonPointEffectDeal
/// 
/// 功能：召唤 - 建筑点
/// </summary>
public class SummonPointEffectDeal : EffectDealer
{
    public SummonPointEffectDeal()
    { 
        
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SUMMON_POINT; }
    }


    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectSummonPoint effectInfo = _effectInfo as WCGEffectSummonPoint;


        // The point is found by PointId on the battle's MapRef. If it is missing, an error is
        // logged and nothing is summoned.
        WCGPointObj point = effectTarget.BelongTeam.BattleMgr.MapRef.getPoint(effectInfo.PointId);
        if (point == null)
        {
            UnityEngine.Debug.LogError("Can not find point for Id: " + effectInfo.PointId);
            return;
        }
        // Here the variables are offsets added to the point's position. For example, a point at
        // (10, 20) with PosX 2 and PosZ -3 gives (12, 17).
        DLMapPos pos = new DLMapPos(
            point.pos.x + DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, effectInfo.PosX, _variableInfo, _timeline)),
            point.pos.z + DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, effectInfo.PosZ, _variableInfo, _timeline)));

        // The level is the configured Level plus the variable term, truncated to int.
        int level = effectInfo.Level + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, effectInfo.LevelVariable, _variableInfo, _timeline);

        // As in SummonEffectDeal, the skin id falls back to 0 without a team or Player, and the
        // unit always starts in DEFENCE on effectTarget's team.
        _battleMgr.createTeamUnity(effectTarget.BelongTeam, effectInfo.UnitType, effectInfo.ActorID, level,
            effectTarget.BelongTeam == null || effectTarget.BelongTeam.Player == null ? 0 : effectTarget.BelongTeam.Player.getActorSkinID(effectInfo.ActorID),
            effectTarget, EWCGActorOpState.DEFENCE, pos, _deep, _timeline);
    }
}
