/// <summary>
/// 队伍数值落在规定范围内
/// </summary>
public class TeamValueRangeDealer : SingleCondtionDealer {
    public TeamValueRangeDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.TEAM_V_R;
        }
    }

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionTeamValueRange condition = _condition as WCGConditionTeamValueRange;
        // The team value chosen by ValueType is cast to float before the range test, so the
        // comparison is done in floating point whatever the value's own type.
        return condition.Range.inRange((float)_actor.BelongTeam.GetValue(condition.ValueType));
    }
}
