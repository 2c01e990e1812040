/*
 * Reads activityId:min:max into an ACTIVITY_COUNTER tutorial condition that holds an activity id
 * and an integer range for its count.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionActivityCounter : _AWCGBasicTutorialCondition
{
    #region 成员
    private long _m_lActivityId;
    private WCGIntRange _m_iRangeValue;
    #endregion

    #region 构造
    public WCGTutorialConditionActivityCounter()
    {
    }
    #endregion

    #region 公共方法
    public long activityId
    {
        get { return _m_lActivityId; }
    }
    public WCGIntRange RangeValue
    {
        get { return _m_iRangeValue; }
    }
    #endregion

    #region 实现接口
    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.ACTIVITY_COUNTER; }
    }

    public static WCGTutorialConditionActivityCounter readCond(string _str)
    {
        WCGTutorialConditionActivityCounter t_group = new WCGTutorialConditionActivityCounter();

        // Splitting happens outside the try, so a null string throws to the caller.
        string[] strArr = _str.Split(new char[] { ':' });
        // The id and both bounds are required. Pieces past the third are ignored.
        if (strArr.Length < 3)
        {
            Debug.LogError("条件配置错误 - ACTIVITY_COUNTER example: enum:activityId:min:max Error Str: " + _str);
            return null;
        }
        
        try
        {
            // For "12:0:5" the id is 12 and the range comes from "0" and "5". A bad id or bad
            // range text throws, and the method returns null.
            t_group._m_lActivityId = long.Parse(strArr[0]);
            t_group._m_iRangeValue = new WCGIntRange(strArr[1], strArr[2]);
            return t_group;
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - ACTIVITY_COUNTER   example: enum:activityId:min:max Error Str: " + _str);
            return null;
        }
    }
    #endregion
}
