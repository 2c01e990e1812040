/// <summary>
/// Base for the operands of a battle formula (WCGVariableGroupObj). readVariable maps a variable
/// type to its reader; NONE and types without a case give null, which the variableInfo getter logs.
/// </summary>
public abstract class _AWCGBasicVariableObj
{
    /// <summary>
    /// Each concrete operand class supplies this, so an operand read from text can still say which
    /// kind it is.
    /// </summary>
    public abstract EWCGVariableType variableType { get; }

    /// <summary>
    /// The text goes unchanged to the reader of the chosen type, which alone decides its format.
    /// Whatever that reader returns, null included, comes back as is, so a failed parse and an
    /// unknown type both reach the caller as null.
    /// </summary>
    public static _AWCGBasicVariableObj readVariable(EWCGVariableType _variableType, string _infoStr)
    {
        switch (_variableType)
        {
            // NONE leaves the switch instead of returning, so it shares the final null with types
            // that have no case.
            case EWCGVariableType.NONE:
                break;
            case EWCGVariableType.NUM:
                return WCGVariableNum.readVariable(_infoStr);
            case EWCGVariableType.PRO:
                return WCGVariablePro.readVariable(_infoStr);
            case EWCGVariableType.VALUE:
                return WCGVariableValue.readVariable(_infoStr);
            case EWCGVariableType.BUF_STACK:
                return WCGVariableBuffStack.readVariable(_infoStr);
            case EWCGVariableType.BUF_TYPE_STACK:
                return WCGVariableBuffTypeStack.readVariable(_infoStr);
            case EWCGVariableType.SPECIAL:
                return WCGVariableSpecial.readVariable(_infoStr);
            case EWCGVariableType.TEAM_PRO:
                return WCGVariableTeamPro.readVariable(_infoStr);
            case EWCGVariableType.TEAM_VALUE:
                return WCGVariableTeamValue.readVariable(_infoStr);
            case EWCGVariableType.COST:
                return WCGVariableCost.readVariable(_infoStr);
            case EWCGVariableType.RND:
                return WCGVariableRnd.readVariable(_infoStr);
            case EWCGVariableType.AI_VALUE:
                return WCGVariableAIValue.readVariable(_infoStr);
            case EWCGVariableType.SPE_GROUP_PRO:
                return WCGVariableSpecialGroupPro.readVariable(_infoStr);
            case EWCGVariableType.SPE_GROUP_VALUE:
                return WCGVariableSpecialGroupValue.readVariable(_infoStr);
            case EWCGVariableType.SPE_GROUP_RES:
                // Only the case decides the reader, whatever the names say: SPE_GROUP_RES is read
                // by WCGVariableTeamRes.
                return WCGVariableTeamRes.readVariable(_infoStr);
            case EWCGVariableType.CAMP_PRO:
                // Likewise, CAMP_PRO is read by WCGVariableCampValue.
                return WCGVariableCampValue.readVariable(_infoStr);
            case EWCGVariableType.CAMP_RES:
                return WCGVariableCampRes.readVariable(_infoStr);
            case EWCGVariableType.VAR_VALUE:
                return WCGVariableVarValue.readVariable(_infoStr);
            case EWCGVariableType.OWNER_V:
                return WCGVariableOwnerValue.readVariable(_infoStr);
            case EWCGVariableType.ACTOR_VALUE:
                return WCGVariableActorValue.readVariable(_infoStr);
            case EWCGVariableType.SP_ACTOR_VALUE:
                return WCGVariableSpActorValue.readVariable(_infoStr);
            case EWCGVariableType.BATTLE_VALUE:
                return WCGVariableBattleValue.readVariable(_infoStr);
        }
        // Reached for NONE and for any value with no case, including a number cast to the enum
        // that names no member. A new variable type needs its own case above, or it ends here.
        return null;
    }
}
