/// <summary>
/// BUFF组层数
/// </summary>
public class BuffTypeStackDealer : SingleCondtionDealer {
    public BuffTypeStackDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.BUF_T_STK;
        }
    }

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionBuffTypeStack condition = _condition as WCGConditionBuffTypeStack;
        // The stack count reported for the buff group named by TypeID is tested against the
        // configured stack range. The variable info and the timeline are not used.
        int totalStackCount = _actor.GetBuffGroupStacks(condition.TypeID);
        return condition.RangeStack.inRange(totalStackCount);
    }
}
