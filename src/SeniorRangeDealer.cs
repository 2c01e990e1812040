/// <summary>
/// Evaluates one configured variable with the actor as both source and target, and reports whether
/// the result falls inside the condition's Range.
/// </summary>
public class SeniorRangeDealer : SingleCondtionDealer {
    public SeniorRangeDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.S_RNG;
        }
    }

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condtion, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionSRng condition = _condtion as WCGConditionSRng;
        long senior = WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(
            _actor, _actor, condition.seniorObj, _variableInfo, _timeline);
        return condition.Range.inRange(senior);
    }
}
