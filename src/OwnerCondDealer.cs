/// <summary>
/// Re-targets a condition group onto the actor's owner. An actor with no owner fails; otherwise the
/// whole configured group is evaluated for the owner with the same variable info and timeline.
/// </summary>
public class OwnerCondDealer : SingleCondtionDealer {
    public OwnerCondDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.OWNER_S_COND;
        }
    }

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionOwnerCond condition = _condition as WCGConditionOwnerCond;
        if (_actor.Owner == null) {
            return false;
        }
        return WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(condition.conditionGroupObj, _actor.Owner,  _variableInfo, _timeline);
    }
}
