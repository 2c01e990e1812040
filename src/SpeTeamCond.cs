/// <summary>
/// Evaluates a team condition group against a specific team looked up by TeamGroupId in the current
/// stage's battle manager, rather than the actor's own team. The actor and the variable info do not
/// feed into the check.
/// </summary>
public class SpeTeamCond : SingleCondtionDealer {
    public SpeTeamCond() {
    }

    /// <summary>
    /// Gets the type of the condition.
    /// </summary>
    /// <value>The type of the condition.</value>
    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.SPE_TEAM_COND;
        }
    }
       

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionSpeTeamCond condition = _condition as WCGConditionSpeTeamCond;
        return WCGSingleton<WCGTeamConditionDealerMgr>.instance.IsEnable(condition.TeamConidtionGroupObj, _AWCGGStageBattle.instance.BattleMgr.GetTeam(condition.TeamGroupId), _timeline);
    }
}
