/// <summary>
/// buff 特殊类型
/// </summary>
public class BuffSpecialTypeDealer : SingleCondtionDealer {
    public BuffSpecialTypeDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.BUF_SPE_TAG;
        }
    }

        

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionBuffSpecialType condition = _condition as WCGConditionBuffSpecialType;
         // The actor's own check against the configured special tag gives the whole result. The
         // variable info and the timeline play no part in this condition.
         return _actor.judgeContansSpecialBuff(condition.SpecialTag);
    }
}
