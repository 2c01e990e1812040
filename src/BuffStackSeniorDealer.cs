/// <summary>
/// BUFF 层数
/// </summary>
public class BuffStackSeniorDealer : SingleCondtionDealer {
    public BuffStackSeniorDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.BUF_STK_S;
        }
    }

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionBuffStackSenior condition = _condition as WCGConditionBuffStackSenior;
        // The buff ID and both bounds are variables, each evaluated with the actor as source and
        // target under the same variable info and timeline. This lets one configured condition
        // test different buffs or limits in different contexts.
        long buffId = WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, _actor, condition.BuffID, _variableInfo, _timeline);
        long min = WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, _actor, condition.min, _variableInfo, _timeline);
        long max = WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, _actor, condition.max, _variableInfo, _timeline);
        int layerCount = _actor.GetBuffLayer(buffId);
        // The actor's layer count for the computed ID is checked against the computed bounds by
        // the condition type's static range test.
        return WCGConditionBuffStackSenior.inRange(layerCount, min, max);
    }
}
