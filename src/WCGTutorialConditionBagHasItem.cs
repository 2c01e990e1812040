/*
 * Reads uniformId:min:max into a HAS_U_ITEM_C tutorial condition that holds an item id and an
 * integer range for how many are held.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionBagHasItem : _AWCGBasicTutorialCondition
{
    #region 成员
    private long _m_lUnofrimId;
    private WCGIntRange _m_iRangeValue;
    #endregion

    #region 构造
    public WCGTutorialConditionBagHasItem()
    {
    }
    #endregion

    #region 公共方法
    public long unifromId
    {
        get { return _m_lUnofrimId; }
    }
    public WCGIntRange RangeValue
    {
        get { return _m_iRangeValue; }
    }
    #endregion

    #region 实现接口
    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.HAS_U_ITEM_C; }
    }

    public static WCGTutorialConditionBagHasItem readCond(string _str)
    {
        WCGTutorialConditionBagHasItem t_group = new WCGTutorialConditionBagHasItem();

        // Split is outside the try, so a null string throws to the caller.
        string[] strArr = _str.Split(new char[] { ':' });
        // The id and both bounds are required. Pieces after the third are ignored.
        if (strArr.Length < 3)
        {
            Debug.LogError("条件配置错误 - HAS_U_ITEM_C example: enum:uniformId:min:max Error Str: " + _str);
            return null;
        }
        
        try
        {
            // The id must parse as a long, for example "900". A bad id, or an exception from the
            // range constructor, makes the method log and return null.
            t_group._m_lUnofrimId = long.Parse(strArr[0]);
            t_group._m_iRangeValue = new WCGIntRange(strArr[1], strArr[2]);
            return t_group;
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - HAS_U_ITEM_C   example: enum:uniformId:min:max Error Str: " + _str);
            return null;
        }
    }
    #endregion
}
