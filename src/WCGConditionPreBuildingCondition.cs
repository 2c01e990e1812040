/*
 * Reads a pre-building count condition from "min:max" text with an optional trailing single
 * condition group, keeping an int count range and, when given, the group; readCond builds one or
 * gives null.
 */
using System;
using UnityEngine;

/// <summary>
/// 同队同级的前置建筑数量在范围内. Text: min:max(:conditions).
/// </summary>
public class WCGConditionPreBuildingCondition : _AWCGBasicSingleCondition
{
    private WCGIntRange _m_rCountRange;
    private WCGSingleConditionGroupObj _m_cConditionList;

    public WCGConditionPreBuildingCondition()
    {
    }

    public WCGIntRange CountRange
    {
        get { return _m_rCountRange; }
    }

    public WCGSingleConditionGroupObj ConditionList
    {
        get { return _m_cConditionList; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.PRE_BUILD_CND; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionPreBuildingCondition readCond(string _str)
    {
        WCGConditionPreBuildingCondition t_info = new WCGConditionPreBuildingCondition();
        // At most three parts, so the group keeps its own ':': "0:2:v_rng:hp:-1:500" gives "0",
        // "2" and "v_rng:hp:-1:500", while "3" alone fails the check below.
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("条件配置错误 - PRE_BUILD_CND example: enum:min:max(:ConditionList) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_rCountRange = new WCGIntRange(t_strArr[0], t_strArr[1]);
            // With only "min:max", ConditionList stays null, so callers must handle a missing
            // group.
            if (t_strArr.Length > 2)
            {
                t_info._m_cConditionList = WCGSingleConditionGroupObj.readConditionGroupList(t_strArr[2], "条件配置错误 - PRE_BUILD_CND: ");
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - PRE_BUILD_CND example: enum:min:max(:ConditionList) Error Str: " + _str);
            return null;
        }
    }
}
