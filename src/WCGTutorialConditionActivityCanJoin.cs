/*
 * Reads a colon-separated list of activity ids into an ACTIVITY_CAN_JOIN tutorial condition that
 * keeps them as a list of longs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGTutorialConditionActivityCanJoin : _AWCGBasicTutorialCondition
{
    #region 成员
    private List<long> _m_lActivityIdList;
    #endregion

    #region 构造
    public WCGTutorialConditionActivityCanJoin()
    {
    }
    #endregion

    #region 公共方法
    public List<long> activityIdList
    {
        get { return _m_lActivityIdList; }
    }
    #endregion

    #region 实现接口
    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.ACTIVITY_CAN_JOIN; }
    }

    public static WCGTutorialConditionActivityCanJoin readCond(string _str)
    {
        // Null or empty text is rejected up front, because splitting an empty string would give
        // one empty piece that cannot parse.
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("条件配置错误 - C_ACTIVITY_CAN_JOIN example: enum:activityId:activityId... Error Str: " + _str);
            return null;
        }

        WCGTutorialConditionActivityCanJoin t_condition = new WCGTutorialConditionActivityCanJoin();
        t_condition._m_lActivityIdList = new List<long>();
        try
        {
            string[] strArr = _str.Split(new char[] { ':' });
            for (int i = 0;i < strArr.Length;i++)
            {
                // Ids keep their input order and duplicates stay, so "5:7:5" gives [5, 7, 5]. An
                // empty piece, as in "5::7", throws and the whole condition becomes null.
                t_condition._m_lActivityIdList.Add(long.Parse(strArr[i]));
            }

            return t_condition;
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - C_ACTIVITY_CAN_JOIN example: enum:activityId:activityId... Error Str: " + _str);
            return null;
        }
    }
    #endregion

}
