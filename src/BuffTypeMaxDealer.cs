public class BuffTypeMaxDealer : SingleCondtionDealer {
    public BuffTypeMaxDealer() {
    }

    /// <summary>
    /// Gets the type of the condition.
    /// </summary>
    /// <value>The type of the condition.</value>
    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.BUF_T_MAX;
        }
    }

    /// <summary>
    /// 判断某个Buf类型是否已经达到最大
    /// </summary>
    /// <returns><c>true</c>, if enable was ised, <c>false</c> otherwise.</returns>
    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionBuffTypeStack condition = _condition as WCGConditionBuffTypeStack;
        BuffObj buffObj = _actor.GetBuffByGroup(condition.TypeID);
        return buffObj != null && buffObj.IsMax;
    }
}
