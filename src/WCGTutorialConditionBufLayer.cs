/*
 * Reads buffId:min:max into a BUF_LAYER tutorial condition that holds a buff id and an integer
 * range for its layer count.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionBufLayer : _AWCGBasicTutorialCondition
{
    #region 成员
    WCGIntRange _m_iRangeBuffLayers;

    long _m_lBuffID;
    #endregion

    #region 构造
    public WCGTutorialConditionBufLayer()
    {
    }
    #endregion

    #region 公共方法
    public long BuffID
    {
        get { return _m_lBuffID; }
    }
    public WCGIntRange RangeBuffLayers
    {
        get { return _m_iRangeBuffLayers; }
    }
    #endregion

    #region 实现接口
    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.BUF_LAYER; }
    }

    public static WCGTutorialConditionBufLayer readCond(string _str)
    {
        WCGTutorialConditionBufLayer t_group = new WCGTutorialConditionBufLayer();

        // A null string throws here, outside the try.
        string[] strArr = _str.Split(new char[] { ':' });
        // The id and both bounds are needed. Fewer than three pieces is rejected, and later ones
        // are ignored.
        if (strArr.Length < 3)
        {
            Debug.LogError("条件配置错误 - BUF_LAYER example: enum:min:max Error Str: " + _str);
            return null;
        }
        
        try
        {
            // For "8:1:3" the buff id is 8 and the range comes from "1" and "3". Any parse or
            // range failure returns null.
            t_group._m_lBuffID = long.Parse(strArr[0]);

            t_group._m_iRangeBuffLayers = new WCGIntRange(strArr[1], strArr[2]);
            return t_group;
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - BUF_LAYER   example: enum:min:max Error Str: " + _str);
            return null;
        }
    }
    #endregion
}
