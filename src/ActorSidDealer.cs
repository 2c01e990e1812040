public class ActorSidDealer : SingleCondtionDealer {
    public ActorSidDealer() {
    }

    /// <summary>
    /// Gets the type of the condition.
    /// </summary>
    /// <value>The type of the condition.</value>
    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.ACT_SID;
        }
    }

    /// <summary>
    /// Passes when the actor's Sid falls within the condition's configured range; a null actor
    /// fails.
    /// </summary>
    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        if (_actor == null) {
            return false;
        }
        WCGConditionActorSid condition = _condition as WCGConditionActorSid;
        return condition.isSidInRange(_actor.Sid); 
    }
}
