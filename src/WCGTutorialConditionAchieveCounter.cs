/*
 * Reads achieveId:min:max into an ACHIEVE_COUNTER tutorial condition that holds an achievement id
 * and an integer range built from the bounds text.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionAchieveCounter : _AWCGBasicTutorialCondition
{
    #region 成员
    private long _m_lAchieveId;
    private WCGIntRange _m_iRangeValue;
    #endregion

    #region 构造
    public WCGTutorialConditionAchieveCounter()
    {
    }
    #endregion

    #region 公共方法
    public long AchieveId
    {
        get { return _m_lAchieveId; }
    }
    public WCGIntRange RangeValue
    {
        get { return _m_iRangeValue; }
    }
    #endregion

    #region 实现接口
    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.ACHIEVE_COUNTER; }
    }

    public static WCGTutorialConditionAchieveCounter readCond(string _str)
    {
        WCGTutorialConditionAchieveCounter t_group = new WCGTutorialConditionAchieveCounter();

        // Split runs before the try, so null input throws to the caller.
        string[] strArr = _str.Split(new char[] { ':' });
        // The id and both bounds are required. Pieces after the third are ignored.
        if (strArr.Length < 3)
        {
            Debug.LogError("条件配置错误 - ACTIVITY_COUNTER example: enum:activityId:min:max Error Str: " + _str);
            return null;
        }
        
        try
        {
            // The id must parse as a long, for example "300". A bad id, or an exception from the
            // range constructor, makes the method log and return null.
            t_group._m_lAchieveId = long.Parse(strArr[0]);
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
