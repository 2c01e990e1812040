/*
 * Reads one level id into a CHANGE_NAME tutorial condition.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionChangeName : _AWCGBasicTutorialCondition
{
    #region 成员
    /// <summary>
    /// Level id parsed from the full input string.
    /// </summary>
    private long _m_lLevelId;
    #endregion

    #region 构造
    public WCGTutorialConditionChangeName()
    {
    }
    #endregion

    #region 公共方法
    public long levelId
    {
        get { return _m_lLevelId;}
    }
    #endregion

    #region 实现接口
    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.CHANGE_NAME; }
    }

    public static WCGTutorialConditionChangeName readCond(string _str)
    {
        // Null or empty input is refused before the condition object is created.
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - WCGTutorialConditionChangeName example: enum:levelId， Error Str: " + _str);
            return null;
        }
        
        WCGTutorialConditionChangeName t_condition = new WCGTutorialConditionChangeName();
        try
        {
            // The text is parsed as int and then widened to long, so it must be one integer within
            // int range. "3" works, while "3:1" or an overflowing value throws and yields null.
            t_condition._m_lLevelId = int.Parse(_str);
            return t_condition;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - WCGTutorialConditionChangeName example: enum:levelId， Error Str: " + _str);
            return null;
        }
    }
    #endregion

}
