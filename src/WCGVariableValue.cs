using System;
using UnityEngine;

/// <summary>
/// 目标取值. Text: target@value_type.
/// </summary>
public class WCGVariableValue : _AWCGBasicVariableObj
{
    private EWCGEffectTargetType _m_eTargetType;
    private EWCGValueType _m_eValueType;

    public WCGVariableValue()
    {
    }

    public EWCGEffectTargetType TargetType
    {
        get { return _m_eTargetType; }
    }

    public EWCGValueType ValueType
    {
        get { return _m_eValueType; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.VALUE; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariableValue readVariable(string _str)
    {
        WCGVariableValue t_info = new WCGVariableValue();
        string[] t_strArr = _str.Split(new char[] { '@' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("高级公式配置错误 - VALUE example: enum@TargetType@ValueType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            t_info._m_eValueType = (EWCGValueType)Enum.Parse(typeof(EWCGValueType), t_strArr[1], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - VALUE example: enum@TargetType@ValueType Error Str: " + _str);
            return null;
        }
    }
}
