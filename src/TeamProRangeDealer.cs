/// <summary>
/// Reads one property of the actor's team, cast to float, and checks it against the configured
/// range; the actor's own properties are not consulted.
/// </summary>
public class TeamProRangeDealer : SingleCondtionDealer {
    public TeamProRangeDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.TEAM_P_R;
        }
    }

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionTeamProRange condition = _condition as WCGConditionTeamProRange;
        return condition.Range.inRange((float)_actor.BelongTeam.GetProperty(condition.PropertyType));
    }
}
