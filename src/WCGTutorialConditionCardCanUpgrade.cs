/*
 * Reads one race id into a CARD_CAN_UPGRADE tutorial condition.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionCardCanUpgrade : _AWCGBasicTutorialCondition
{
    #region 成员
    /// <summary>
    /// Race id parsed from the full input string.
    /// </summary>
    long _m_lRaceId;
    #endregion

    #region 构造
    public WCGTutorialConditionCardCanUpgrade()
    {
    }
    #endregion

    #region 公共方法
    public long raceID
    {
        get { return _m_lRaceId; }
    }
    #endregion

    #region 实现接口
    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.CARD_CAN_UPGRADE; }
    }

    public static WCGTutorialConditionCardCanUpgrade readCond(string _str)
    {
        // Null or empty input is refused before the condition object is created.
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("条件配置错误 - CARD_CAN_UPGRADE example: enum:raceId Error Str: " + _str);
            return null;
        }

        WCGTutorialConditionCardCanUpgrade t_condition = new WCGTutorialConditionCardCanUpgrade();
        try
        {
            // The whole string must be one integer within long range. "15" works, while "15:2" or
            // non-numeric text throws and yields null.
            t_condition._m_lRaceId = long.Parse(_str);

            return t_condition;
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - CARD_CAN_UPGRADE example: enum:raceId Error Str: " + _str);
            return null;
        }
    }
    #endregion

}
