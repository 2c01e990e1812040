using System;
using UnityEngine;

/// <summary>
/// 所属队伍取值在范围内. Text: value_type:min:max.
/// </summary>
public class WCGConditionTeamValueRange : _AWCGBasicSingleCondition
{
    private EWCGTeamValueType _m_eValueType;
    private WCGFloatRange _m_rRange;

    public WCGConditionTeamValueRange()
    {
    }

    public EWCGTeamValueType ValueType
    {
        get { return _m_eValueType; }
    }

    public WCGFloatRange Range
    {
        get { return _m_rRange; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.TEAM_V_R; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionTeamValueRange readCond(string _str)
    {
        WCGConditionTeamValueRange t_info = new WCGConditionTeamValueRange();
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 3)
        {
            Debug.LogError("条件配置错误 - TEAM_V_R example: enum:ValueType:min:max Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eValueType = (EWCGTeamValueType)Enum.Parse(typeof(EWCGTeamValueType), t_strArr[0], true);
            t_info._m_rRange = new WCGFloatRange(t_strArr[1], t_strArr[2]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - TEAM_V_R example: enum:ValueType:min:max Error Str: " + _str);
            return null;
        }
    }
}
