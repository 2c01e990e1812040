/// <summary>
/// Decides whether an actor can carry out one configured operation right now, returning false at
/// the first gate that fails. The actor needs level and operation data and must not be
/// mid-operation, and the operation must exist for its level. The operation's done-conditions must
/// not already hold, while its show and requirement conditions must hold. The team's main city
/// level must reach the actor's recommend_condition, and the team must afford the cost list.
/// </summary>
public class ActionOperationFeasibility : SingleCondtionDealer {
    public ActionOperationFeasibility() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.ACTOR_OPERATION_FEASIBILITY;
        }
    }
        

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        if (_actor == null || _actor.ActorLevel == null || _actor.OperationInfo == null || _actor.OperationInfo.isOpIng) {
            return false;
        }
        WCGConditionActorOperationFeasibility condition = _condition as WCGConditionActorOperationFeasibility;
        WCGActorOperation operation = _actor.ActorLevel.GetOperation(condition.OperationID);
        if (operation == null) {
            return false;
        }
        // Done-conditions that already hold rule the operation out, so this test is inverted
        // compared with the two that follow.
        if (WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(operation.actor_conditon_done_list, _actor)) {
            return false;
        }
        if (!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(operation.actor_condition_list_show, _actor)) {
            return false;
        }
        if (!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(operation.actor_condition_list, _actor, EWCGJudgeChar.AND)) {
            return false;
        }
        if (_actor.ActorRef == null || _actor.BelongTeam == null || _actor.BelongTeam.mainCityLvl < _actor.ActorRef.recommend_condition) {
            return false;
        }
        if (!_actor.BelongTeam.ResourceMgr.OperationEnough(operation.cost_condition_list)) {
            return false;
        }
        return true;
    }
}
