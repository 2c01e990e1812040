/*
 * Reads value_type:min:max into a TEAM_V_R team condition that holds a team value type and a float
 * range.
 */
using System;
using UnityEngine;

public class WCGTeamConditionTeamValueRange : _AWCGBasicTeamCondition
{
    #region 成员
    private EWCGTeamValueType _m_eValueType;
    private WCGFloatRange _m_fRange;
    #endregion

    #region 构造
    public WCGTeamConditionTeamValueRange()
    {
    }
    #endregion

    #region 公共方法
    public EWCGTeamValueType ValueType
    {
        get { return _m_eValueType; }
    }

    public WCGFloatRange Range
    {
        get { return _m_fRange; }
    }
    #endregion

    #region 实现接口
    public override EWCGTeamConditionType conditionType
    {
        get { return EWCGTeamConditionType.TEAM_V_R; }
    }
    public static WCGTeamConditionTeamValueRange readCond(string _str)
    {
        WCGTeamConditionTeamValueRange t_group = new WCGTeamConditionTeamValueRange();
        // A null string throws here, outside the try, and reaches the caller.
        string[] strArr = _str.Split(new char[] { ':' });
        // The type and both bounds are needed, so fewer than three pieces is rejected. Later
        // pieces are ignored.
        if (strArr.Length < 3)
        {
            Debug.LogError("条件配置错误 - team_pro_range example: enum:property:min:max Error Str: " + _str);
            return null;
        }
        try
        {
            // The type name matches regardless of case. It is set before the range, but a failure
            // in either step returns null, so no partly built condition escapes.
            t_group._m_eValueType = (EWCGTeamValueType)System.Enum.Parse(typeof(EWCGTeamValueType), strArr[0], true);

            t_group._m_fRange = new WCGFloatRange(strArr[1], strArr[2]);

            return t_group;
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - team_pro_range example: enum:property:min:max Error Str: " + _str);
            return null;
        }
    }
    #endregion
}
