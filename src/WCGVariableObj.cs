/*
 * Reads a battle-formula operand. The generic base gives the type and info text to
 * _readVariableInfo, which passes both to _AWCGBasicVariableObj.readVariable to build the concrete
 * operand.
 */
using System;

/// <summary>
/// Operand "TYPE@info" of a battle formula (WCGVariableGroupObj).
/// </summary>
[Serializable]
public class WCGVariableObj : _ATWCGVariableObj<EWCGVariableType, _AWCGBasicVariableObj>
{
    protected override _AWCGBasicVariableObj _readVariableInfo(EWCGVariableType _variableType, string _infoStr)
    {
        return _AWCGBasicVariableObj.readVariable(_variableType, _infoStr);
    }

    public static WCGVariableObj readVariable(string _str)
    {
        return _readVariable<WCGVariableObj>(_str);
    }
}
