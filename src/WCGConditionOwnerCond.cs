using System;
using UnityEngine;

/// <summary>
/// 所属者满足单体条件. Text: conditions.
/// </summary>
public class WCGConditionOwnerCond : _AWCGBasicSingleCondition
{
    private WCGSingleConditionGroupObj _m_cConditionGroupObj;

    public WCGConditionOwnerCond()
    {
    }

    public WCGSingleConditionGroupObj conditionGroupObj
    {
        get { return _m_cConditionGroupObj; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.OWNER_S_COND; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionOwnerCond readCond(string _str)
    {
        WCGConditionOwnerCond t_info = new WCGConditionOwnerCond();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("条件配置错误 - OWNER_S_COND example: enum:conditionGroupObj Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_cConditionGroupObj = WCGSingleConditionGroupObj.readConditionGroupList(t_strArr[0], "条件配置错误 - OWNER_S_COND: ");
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - OWNER_S_COND example: enum:conditionGroupObj Error Str: " + _str);
            return null;
        }
    }
}
