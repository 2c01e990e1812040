/// <summary>
/// Base for team conditions. readCondition turns a condition type plus its text into a concrete
/// condition; the text format is decided by each type's own readCond.
/// </summary>
public abstract class _AWCGBasicTeamCondition
{
    public abstract EWCGTeamConditionType conditionType { get; }

    /// <summary>
    /// NONE, the join type COND_GROUP and a type without a case give null.
    /// </summary>
    public static _AWCGBasicTeamCondition readCondition(EWCGTeamConditionType _conditionType, string _infoStr)
    {
        switch (_conditionType)
        {
            case EWCGTeamConditionType.TEAM_P_R:
                return WCGTeamConditionTeamProRange.readCond(_infoStr);
            case EWCGTeamConditionType.TEAM_V_R:
                return WCGTeamConditionTeamValueRange.readCond(_infoStr);
            case EWCGTeamConditionType.TEAM_S_R:
                return WCGTeamConditionTeamSCRange.readCond(_infoStr);
            case EWCGTeamConditionType.TEAM_S_COMP:
                return WCGTeamConditionSeniorCompare.readCond(_infoStr);
            case EWCGTeamConditionType.TEAM_BATTLE_TASK:
                return WCGTeamConditionTeamBattleTaskStateJudge.readCond(_infoStr);
            case EWCGTeamConditionType.ALL_ACT_S_R:
                return WCGTeamConditionAllActorSCRange.readCond(_infoStr);
            case EWCGTeamConditionType.SHARE_T_S_R:
                return WCGTeamConditionShareTeamSCRange.readCond(_infoStr);
        }
        return null;
    }
}
