using System;
using UnityEngine;

/// <summary>
/// 目标所属队伍取值. Text: target@value_type.
/// </summary>
public class WCGVariableTeamValue : _AWCGBasicVariableObj
{
    private EWCGEffectTargetType _m_eTargetType;
    private EWCGTeamValueType _m_eValueType;

    public WCGVariableTeamValue()
    {
    }

    public EWCGEffectTargetType TargetType
    {
        get { return _m_eTargetType; }
    }

    public EWCGTeamValueType ValueType
    {
        get { return _m_eValueType; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.TEAM_VALUE; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariableTeamValue readVariable(string _str)
    {
        WCGVariableTeamValue t_info = new WCGVariableTeamValue();
        string[] t_strArr = _str.Split(new char[] { '@' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("高级公式配置错误 - TEAM_VALUE example: enum@TargetType@ValueType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            t_info._m_eValueType = (EWCGTeamValueType)Enum.Parse(typeof(EWCGTeamValueType), t_strArr[1], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - TEAM_VALUE example: enum@TargetType@ValueType Error Str: " + _str);
            return null;
        }
    }
}
