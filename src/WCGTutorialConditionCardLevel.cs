/*
 * Reads cardId:min:max into a CARD_LEVEL tutorial condition that holds a card id and an integer
 * level range.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionCardLevel : _AWCGBasicTutorialCondition
{
    #region 成员
    /// <summary>
    /// Card id taken from the first piece.
    /// </summary>
    private long _m_lCardId;
    private WCGIntRange _m_iRangeLevel;
    #endregion

    #region 构造
    public WCGTutorialConditionCardLevel()
    {
    }
    #endregion

    #region 公共方法
    public long cardId
    {
        get { return _m_lCardId;}
    }
    public WCGIntRange RangeLevel
    {
        get { return _m_iRangeLevel; }
    }
    #endregion

    #region 实现接口
    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.CARD_LEVEL; }
    }

    public static WCGTutorialConditionCardLevel readCond(string _str)
    {
        // Null or empty input is rejected before splitting, so Split never sees null here.
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("条件配置错误 - EWCGTutorialConditionType.CARD_LEVEL example: enum:actorId:min:max... Error Str: " + _str);
            return null;
        }

        WCGTutorialConditionCardLevel t_condition = new WCGTutorialConditionCardLevel();

        string[] t_splitArr = _str.Split(new char[] { ':' });
        // The id and both bounds are required. Pieces after the third are ignored.
        if (t_splitArr.Length < 3)
        {
            Debug.LogError("条件配置错误 - EWCGTutorialConditionType.CARD_LEVEL example: enum:actorId:min:max... Error Str: " + _str);
            return null;
        }

        try
        {
            // For "7:1:10" the id is 7 and the range is built from "1" and "10". A bad id or bad
            // range text throws, and the method returns null.
            t_condition._m_lCardId = long.Parse(t_splitArr[0]);
            t_condition._m_iRangeLevel = new WCGIntRange(t_splitArr[1], t_splitArr[2]);
            return t_condition;
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - EWCGTutorialConditionType.CARD_LEVEL example: enum:actorId:min:max... Error Str: " + _str);
            return null;
        }
    }
    #endregion

}
