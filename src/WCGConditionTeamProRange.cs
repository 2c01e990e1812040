using System;
using UnityEngine;

/// <summary>
/// 所属队伍属性在范围内. Text: property:min:max.
/// </summary>
public class WCGConditionTeamProRange : _AWCGBasicSingleCondition
{
    private EWCGTeamPropertyType _m_ePropertyType;
    private WCGFloatRange _m_rRange;

    public WCGConditionTeamProRange()
    {
    }

    public EWCGTeamPropertyType PropertyType
    {
        get { return _m_ePropertyType; }
    }

    public WCGFloatRange Range
    {
        get { return _m_rRange; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.TEAM_P_R; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionTeamProRange readCond(string _str)
    {
        WCGConditionTeamProRange t_info = new WCGConditionTeamProRange();
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 3)
        {
            Debug.LogError("条件配置错误 - TEAM_P_R example: enum:PropertyType:min:max Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_ePropertyType = (EWCGTeamPropertyType)Enum.Parse(typeof(EWCGTeamPropertyType), t_strArr[0], true);
            t_info._m_rRange = new WCGFloatRange(t_strArr[1], t_strArr[2]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - TEAM_P_R example: enum:PropertyType:min:max Error Str: " + _str);
            return null;
        }
    }
}
