/// <summary>
/// Evaluates the configured team condition group against the actor's own team at the given
/// timeline. The variable info is not passed on, so only the team and the timeline shape the
/// result.
/// </summary>
public class TeamCondDealer : SingleCondtionDealer {
    public TeamCondDealer() {
    }

    /// <summary>
    /// Gets the type of the condition.
    /// </summary>
    /// <value>The type of the condition.</value>
    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.TEAM_COND;
        }
    }
       

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionTeamCond condition = _condition as WCGConditionTeamCond;
        return WCGSingleton<WCGTeamConditionDealerMgr>.instance.IsEnable(condition.TeamConidtionGroupObj, _actor.BelongTeam, _timeline);
    }
}
