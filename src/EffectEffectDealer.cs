/*
 * Deals a nested list of effects. A recipient is picked from the caster or the target by the
 * configured effectTarget selector and wrapped as AI target info. The effect list is then dealt
 * with the current effect target as the source, using the same depth and timeline.
 */
using UnityEngine;

/// <summary>
/// 特效处理。
/// </summary>
public class EffectEffectDealer : EffectDealer
{
    public EffectEffectDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.EFFECT;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic _effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectEffect effect = _effectInfo as WCGEffectEffect;
        var tar = WCGBattleCommon.GetTarget(_caster, _target, effect.effectTarget);
        EffectCommand.directDealEffectList(_effectTarget, new WCGAITarInfoInstance(tar), effect.effectList, _deep, _timeline);
    }
}
