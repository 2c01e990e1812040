/// <summary>
/// Base for AB conditions. readCondition turns a condition type plus its text into a concrete
/// condition.
/// </summary>
public abstract class _AWCGBasicABCondition
{
    public abstract EWCGABConditionType conditionType { get; }

    /// <summary>
    /// NONE (the join type) and a type without a case give null.
    /// </summary>
    public static _AWCGBasicABCondition readCondition(EWCGABConditionType _conditionType, string _infoStr)
    {
        switch (_conditionType)
        {
            case EWCGABConditionType.TEAM_C_S:
                return WCGABConditionTeamCS.readCond(_infoStr);
            case EWCGABConditionType.SPE_TEAM_C_S:
                return WCGABConditionSpeTeamCS.readCond(_infoStr);
            case EWCGABConditionType.AB_S_COMP:
                return WCGABConditionSeniorCompare.readCond(_infoStr);
        }
        return null;
    }
}
