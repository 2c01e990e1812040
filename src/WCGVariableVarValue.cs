using System;
using UnityEngine;

/// <summary>
/// 当前技能的变量(伤害, 治疗...). Text: variable_type.
/// </summary>
public class WCGVariableVarValue : _AWCGBasicVariableObj
{
    private EWCGEffectVariableType _m_eVType;

    public WCGVariableVarValue()
    {
    }

    public EWCGEffectVariableType vType
    {
        get { return _m_eVType; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.VAR_VALUE; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariableVarValue readVariable(string _str)
    {
        WCGVariableVarValue t_info = new WCGVariableVarValue();
        string[] t_strArr = _str.Split(new char[] { '@' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("高级公式配置错误 - VAR_VALUE example: enum@vType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eVType = (EWCGEffectVariableType)Enum.Parse(typeof(EWCGEffectVariableType), t_strArr[0], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - VAR_VALUE example: enum@vType Error Str: " + _str);
            return null;
        }
    }
}
