/*
 * Reads one gift id into a GIFT_CAN_BUY tutorial condition.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionCanBuyGift : _AWCGBasicTutorialCondition
{
    #region 成员
    /// <summary>
    /// Gift id parsed from the full input string.
    /// </summary>
    long _m_lGiftId;
    #endregion

    #region 构造
    public WCGTutorialConditionCanBuyGift()
    {
    }
    #endregion

    #region 公共方法
    public long GiftID
    {
        get { return _m_lGiftId; }
    }
    #endregion

    #region 实现接口
    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.GIFT_CAN_BUY; }
    }

    public static WCGTutorialConditionCanBuyGift readCond(string _str)
    {
        // Null or empty text is rejected before any object is made.
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("条件配置错误 - GIFT_CAN_BUY example: enum:GiftID Error Str: " + _str);
            return null;
        }

        WCGTutorialConditionCanBuyGift t_condition = new WCGTutorialConditionCanBuyGift();
        try
        {
            // The whole string must be one integer within int range, which is then widened to
            // long. "12" works, while "12:3" or a value above 2147483647 throws and yields null.
            t_condition._m_lGiftId = int.Parse(_str);

            return t_condition;
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - GIFT_CAN_BUY example: enum:GiftID Error Str: " + _str);
            return null;
        }
    }
    #endregion

}
