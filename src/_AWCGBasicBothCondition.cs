/// <summary>
/// Base for the conditions tested between a caster and a target. readCondition turns a condition
/// type plus its text into a concrete condition.
/// </summary>
public abstract class _AWCGBasicBothCondition
{
    public abstract EWCGBothConditionType conditionType { get; }

    /// <summary>
    /// NONE, the join type CONDITION and a type without a case give null.
    /// </summary>
    public static _AWCGBasicBothCondition readCondition(EWCGBothConditionType _conditionType, string _infoStr)
    {
        switch (_conditionType)
        {
            case EWCGBothConditionType.P_COMP:
                return WCGConditionProCompare.readCond(_infoStr);
            case EWCGBothConditionType.V_COMP:
                return WCGConditionValueCompare.readCond(_infoStr);
            case EWCGBothConditionType.A_COND:
                return WCGConditionActorCondition.readCond(_infoStr);
            case EWCGBothConditionType.BUF_INS_STK:
                return WCGConditionBufInsStk.readCond(_infoStr);
            case EWCGBothConditionType.BUF_INS_T_STK:
                return WCGConditionBufInsTypeStk.readCond(_infoStr);
            case EWCGBothConditionType.BELONG:
                return WCGConditionBelong.readCond(_infoStr);
            case EWCGBothConditionType.RELATION:
                return WCGConditionRelation.readCond(_infoStr);
            case EWCGBothConditionType.V_RNG_S:
                return WCGConditionValueRangeSenior.readCond(_infoStr);
            case EWCGBothConditionType.S_COMP:
                return WCGConditionResCompare.readCond(_infoStr);
            case EWCGBothConditionType.S_RNG:
                return WCGGroupConditionSRng.readCond(_infoStr);
            case EWCGBothConditionType.BUF_INS_STK_S:
                return WCGConditionBufInsStkSenior.readCond(_infoStr);
        }
        return null;
    }
}
