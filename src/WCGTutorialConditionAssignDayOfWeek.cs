/*
 * Wraps the day-of-week bit value that WCGResCommon.readDayOfWeekBitValue computes from the whole
 * input string as an ASSIGN_DAY_OF_WEEK tutorial condition.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionAssignDayOfWeek : _AWCGBasicTutorialCondition
{
    #region 成员
    /// <summary>
    /// Bit value exactly as returned by the shared reader. This class does no decoding of its own.
    /// </summary>
    private int _m_iDayOfWeekValue;
    #endregion

    #region 构造
    public WCGTutorialConditionAssignDayOfWeek()
    {
    }
    #endregion

    #region 公共方法
    public int dayOfWeekValue
    {
        get { return _m_iDayOfWeekValue; }
    }
    #endregion

    #region 实现接口
    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.ASSIGN_DAY_OF_WEEK; }
    }

    public static WCGTutorialConditionAssignDayOfWeek readCond(string _str)
    {
        WCGTutorialConditionAssignDayOfWeek t_group = new WCGTutorialConditionAssignDayOfWeek();
        try
        {
            // Any exception from the reader is caught and turned into a logged error and a null
            // result.
            t_group._m_iDayOfWeekValue = WCGResCommon.readDayOfWeekBitValue(_str);
            return t_group;
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - ASSIGN_DAY_OF_WEEK example: assign_day_of_week$DayOfWeek$DayOfWeek Error Str: " + _str);
            return null;
        }
    }
    #endregion
}
