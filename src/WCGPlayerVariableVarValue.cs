using System;
using UnityEngine;

/// <summary>
/// 变量化参数. Text: var_type.
/// </summary>
public class WCGPlayerVariableVarValue : _AWCGBasicPlayerVariableObj
{
    private EWCGPlayerVariableVarType _m_eVType;

    protected WCGPlayerVariableVarValue()
    {
    }

    public EWCGPlayerVariableVarType vType
    {
        get { return _m_eVType; }
    }

    public override EWCGPlayerVariableType variableType
    {
        get { return EWCGPlayerVariableType.VAR_V; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGPlayerVariableVarValue readVariable(string _str)
    {
        WCGPlayerVariableVarValue t_info = new WCGPlayerVariableVarValue();
        string[] t_strArr = _str.Split(new char[] { '@' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("高级公式配置错误 - VAR_V example: enum@vType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eVType = (EWCGPlayerVariableVarType)Enum.Parse(typeof(EWCGPlayerVariableVarType), t_strArr[0], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - VAR_V example: enum@vType Error Str: " + _str);
            return null;
        }
    }
}
