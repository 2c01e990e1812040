/// <summary>
/// Abstract base for formula variables. Each subclass reports its kind through variableType and
/// offers a static readVariable that parses its own details text. The static readVariable here
/// walks an if-chain from the enum to the matching subclass reader: NUM goes to WCGTeamVariableNum,
/// CAMP_PRO to WCGTeamVariableCampValue, SPE_GROUP_RES to WCGTeamVariableTeamRes, and ALL_TEAM_NUM
/// to WCGTeamVariableAllCampTeamNum. For every case it handles, the returned object's variableType
/// equals the enum passed in. Any type outside the chain, NONE included, gives null. What the
/// chosen reader does on bad text, whether it logs and returns null or throws, passes straight
/// through to the caller; WCGTeamVariableObj.variableInfo is one caller and caches the result.
/// </summary>
public abstract class _AWCGBasicTeamVariableObj
{
    public abstract EWCGTeamVariableType variableType { get; }

    protected _AWCGBasicTeamVariableObj()
    {

    }





    /// <summary>
    /// 读取计算变量
    /// </summary>
    public static _AWCGBasicTeamVariableObj readVariable(EWCGTeamVariableType _variableType, string _infoStr)
    {
        if (_variableType == EWCGTeamVariableType.NUM)
        {
            return WCGTeamVariableNum.readVariable(_infoStr);
        }
        else if (_variableType == EWCGTeamVariableType.TEAM_PRO)
        {
            return WCGTeamVariableTeamPro.readVariable(_infoStr);
        }
        else if (_variableType == EWCGTeamVariableType.TEAM_VALUE)
        {
            return WCGTeamVariableTeamValue.readVariable(_infoStr);
        }
        else if (_variableType == EWCGTeamVariableType.RND)
        {
            return WCGTeamVariableRnd.readVariable(_infoStr);
        }
        else if (_variableType == EWCGTeamVariableType.SPE_GROUP_PRO)
        {
            return WCGTeamVariableSpecialGroupPro.readVariable(_infoStr);
        }
        else if (_variableType == EWCGTeamVariableType.SPE_GROUP_VALUE)
        {
            return WCGTeamVariableSpecialGroupValue.readVariable(_infoStr);
        }
        else if (_variableType == EWCGTeamVariableType.SPE_GROUP_RES)
        {
            return WCGTeamVariableTeamRes.readVariable(_infoStr);
        }
        else if (_variableType == EWCGTeamVariableType.CAMP_PRO)
        {
            return WCGTeamVariableCampValue.readVariable(_infoStr);
        }
        else if (_variableType == EWCGTeamVariableType.CAMP_RES)
        {
            return WCGTeamVariableCampRes.readVariable(_infoStr);
        }
        else if (_variableType == EWCGTeamVariableType.ALL_TEAM_VALUE)
        {
            return WCGTeamVariableAllTeamValue.readVariable(_infoStr);
        }
        else if (_variableType == EWCGTeamVariableType.AVG_TEAM_VALUE)
        {
            return WCGTeamVariableAvgTeamValue.readVariable(_infoStr);
        }
        else if (_variableType == EWCGTeamVariableType.ALL_CAMP_VALUE)
        {
            return WCGTeamVariableAllCampValue.readVariable(_infoStr);
        }
        else if (_variableType == EWCGTeamVariableType.AVG_CAMP_VALUE)
        {
            return WCGTeamVariableAvgCampValue.readVariable(_infoStr);
        }
        else if (_variableType == EWCGTeamVariableType.ALL_TEAM_NUM)
        {
            return WCGTeamVariableAllCampTeamNum.readVariable(_infoStr);
        }

        return null;
    }
}
