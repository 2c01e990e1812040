/// <summary>
/// Compares two computed values. Both operands are variables evaluated with the actor as source and
/// target under the shared variable info and timeline, and they are then ordered by CompareResult.
/// </summary>
public class SeniorCompareDealer : SingleCondtionDealer {
    public SeniorCompareDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.S_COMP;
        }
    }

    
    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condtion, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionSeniorCompare condition = _condtion as WCGConditionSeniorCompare;
        long value1 = WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(
            _actor, _actor, condition.CompareDealer, _variableInfo, _timeline);
        long value2 = WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(
            _actor, _actor, condition.CompareTargetDealer, _variableInfo, _timeline);
        switch(condition.CompareResult) {
            case EWCGCompareResult.BIG:
            return value1 > value2;
            case EWCGCompareResult.BIG_E:
            return value1 >= value2;
            case EWCGCompareResult.EQUAL:
            return value1 == value2;
            case EWCGCompareResult.SMA:
            return value1 < value2;
            case EWCGCompareResult.SMA_E:
            return value1 <= value2;
        }
        // Any CompareResult besides the five handled ones yields false. For example, value1 7
        // against value2 7 gives true only for BIG_E, EQUAL and SMA_E.
        return false;
    }
}
