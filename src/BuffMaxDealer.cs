/// <summary>
/// BUFF层数已满
/// </summary>
public class BuffMaxDealer : SingleCondtionDealer {
    public BuffMaxDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.BUF_MAX;
        }
    }

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionBuffStack condition = _condition as WCGConditionBuffStack;
        BuffObj buffObj = _actor.GetBuffByID(condition.BuffID);
        // True only when the actor holds the buff with the configured ID and that buff reports it
        // is at maximum. A missing buff counts as not full.
        return buffObj != null && buffObj.IsMax;
    }
}
