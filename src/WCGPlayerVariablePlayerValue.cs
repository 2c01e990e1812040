using System;
using UnityEngine;

/// <summary>
/// 玩家取值. Text: value_type.
/// </summary>
public class WCGPlayerVariablePlayerValue : _AWCGBasicPlayerVariableObj
{
    private EWCGPlayerValueType _m_eValueType;

    protected WCGPlayerVariablePlayerValue()
    {
    }

    public EWCGPlayerValueType ValueType
    {
        get { return _m_eValueType; }
    }

    public override EWCGPlayerVariableType variableType
    {
        get { return EWCGPlayerVariableType.VALUE; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGPlayerVariablePlayerValue readVariable(string _str)
    {
        WCGPlayerVariablePlayerValue t_info = new WCGPlayerVariablePlayerValue();
        string[] t_strArr = _str.Split(new char[] { '@' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("高级公式配置错误 - VALUE example: enum@ValueType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eValueType = (EWCGPlayerValueType)Enum.Parse(typeof(EWCGPlayerValueType), t_strArr[0], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - VALUE example: enum@ValueType Error Str: " + _str);
            return null;
        }
    }
}
