/// <summary>
/// Base for the parsed forms of a player variable. Each subclass reports its kind through
/// variableType, and readVariable picks the reader of the matching subclass and passes it the info
/// text. NONE and any kind without a case yield null, and so does a subclass reader that rejects
/// its text. The NUM and RND readers instead let parse exceptions escape.
/// </summary>
public abstract class _AWCGBasicPlayerVariableObj
{
    public abstract EWCGPlayerVariableType variableType { get; }

    public static _AWCGBasicPlayerVariableObj readVariable(EWCGPlayerVariableType _variableType, string _infoStr)
    {
        switch (_variableType)
        {
            case EWCGPlayerVariableType.NONE:
                break;
            case EWCGPlayerVariableType.NUM:
                return WCGPlayerVariableNum.readVariable(_infoStr);
            case EWCGPlayerVariableType.VALUE:
                return WCGPlayerVariablePlayerValue.readVariable(_infoStr);
            case EWCGPlayerVariableType.RND:
                return WCGPlayerVariableRnd.readVariable(_infoStr);
            case EWCGPlayerVariableType.PROPERTY:
                return WCGPlayerVariablePlayerPro.readVariable(_infoStr);
            case EWCGPlayerVariableType.VAR_V:
                return WCGPlayerVariableVarValue.readVariable(_infoStr);
            case EWCGPlayerVariableType.CARD:
                return WCGPlayerVariableCard.readVariable(_infoStr);
            case EWCGPlayerVariableType.BUF_L:
                return WCGPlayerVariableBufL.readVariable(_infoStr);
            case EWCGPlayerVariableType.BUF_T:
                return WCGPlayerVariableBufT.readVariable(_infoStr);
            case EWCGPlayerVariableType.ITEM_COUNT:
                return WCGPlayerVariableItemCount.readVariable(_infoStr);
            case EWCGPlayerVariableType.ACT_STEP:
                return WCGPlayerVariableActStep.readVariable(_infoStr);
        }
        return null;
    }
}
