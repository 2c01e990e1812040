/*
 * Writes one AI calculation parameter on the effect target. The slot comes from the config index,
 * and the value is the configured Value plus the variable result cast to int; for example, Value 5
 * with a variable result of 3 stores 8. Caster and target feed only the variable calculation.
 */
using UnityEngine;

/// <summary>
/// 设置AI计算参数
/// </summary>
public class SetAiValueDealer : EffectDealer
{
    public SetAiValueDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.SET_AI_V;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectSetAiValue effectSetAi = _effectInfo as WCGEffectSetAiValue;
        effectTarget.aiValueMgr.setAIValue(effectSetAi.index, effectSetAi.Value + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, effectSetAi.VariableObj, _variableInfo, _timeline));
    }
}
