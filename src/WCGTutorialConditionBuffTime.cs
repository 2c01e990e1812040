/*
 * Reads buffId:min:max into a BUF_TIME tutorial condition that holds a buff id and an integer
 * range for its time.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionBuffTime : _AWCGBasicTutorialCondition
{
    #region 成员
    WCGIntRange _m_iRangeBuffTimes;

    long _m_lBuffID;
    #endregion

    #region 构造
    public WCGTutorialConditionBuffTime()
    {
    }
    #endregion

    #region 公共方法
    public long BuffID
    {
        get { return _m_lBuffID; }
    }
    public WCGIntRange RangeBuffTimes
    {
        get { return _m_iRangeBuffTimes; }
    }
    #endregion

    #region 实现接口
    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.BUF_TIME; }
    }

    public static WCGTutorialConditionBuffTime readCond(string _str)
    {
        WCGTutorialConditionBuffTime t_group = new WCGTutorialConditionBuffTime();

        // A null string throws here, before the try.
        string[] strArr = _str.Split(new char[] { ':' });
        // The id and both bounds are needed. Fewer than three pieces is rejected, and extras are
        // ignored.
        if (strArr.Length < 3)
        {
            Debug.LogError("条件配置错误 - BUF_TIME example: enum:min:max Error Str: " + _str);
            return null;
        }
        
        try
        {
            // For "8:10:60" the buff id is 8 and the range comes from "10" and "60". Any parse or
            // range failure returns null.
            t_group._m_lBuffID = long.Parse(strArr[0]);

            t_group._m_iRangeBuffTimes = new WCGIntRange(strArr[1], strArr[2]);
            return t_group;
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - BUF_TIME   example: enum:min:max Error Str: " + _str);
            return null;
        }
    }
    #endregion
}
