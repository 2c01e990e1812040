/*
 * Reads one activity id into a C_CAN_GET_ACT_REW tutorial condition.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionCanGetActRew : _AWCGBasicTutorialCondition
{
    #region 成员
    /// <summary>
    /// Activity id parsed from the full input string.
    /// </summary>
    long _m_lActiviteId;
    #endregion

    #region 构造
    public WCGTutorialConditionCanGetActRew()
    {
    }
    #endregion

    #region 公共方法
    public long ActiviteID
    {
        get { return _m_lActiviteId; }
    }
    #endregion

    #region 实现接口
    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.C_CAN_GET_ACT_REW; }
    }

    public static WCGTutorialConditionCanGetActRew readCond(string _str)
    {
        // Null or empty input is refused before the condition object is created.
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("条件配置错误 - DONE_TUTORIAL_ID example: enum:tutorialId Error Str: " + _str);
            return null;
        }

        WCGTutorialConditionCanGetActRew t_condition = new WCGTutorialConditionCanGetActRew();
        try
        {
            // Parsing uses int, so the text must be a single integer within int range before it is
            // stored as long. "30" works, while "30:1" or an overflowing value throws and gives
            // null.
            t_condition._m_lActiviteId = int.Parse(_str);

            return t_condition;
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - DONE_TUTORIAL_ID example: enum:tutorialId Error Str: " + _str);
            return null;
        }
    }
    #endregion

}
