using System;

/// <summary>
/// Formula tree of a battle formula (operands WCGVariableObj); see _ATWCGVariableGroupObj.
/// </summary>
[Serializable]
public class WCGVariableGroupObj : _ATWCGVariableGroupObj<WCGVariableGroupObj, WCGVariableObj>
{
    protected override WCGVariableObj _readVariable(string _str)
    {
        return WCGVariableObj.readVariable(_str);
    }

    public bool hasVariable()
    {
        return (variableObj != null && (EWCGVariableType.NONE != variableObj.variableType))
            || (childGroupList != null && childGroupList.Count > 0);
    }
}
