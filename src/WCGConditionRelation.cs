using System;
using UnityEngine;

/// <summary>
/// 双方关系. Text: relation$relation.
/// </summary>
public class WCGConditionRelation : _AWCGBasicBothCondition
{
    private int _m_iRelationShip;

    public WCGConditionRelation()
    {
    }

    public int RelationShip
    {
        get { return _m_iRelationShip; }
    }

    public override EWCGBothConditionType conditionType
    {
        get { return EWCGBothConditionType.RELATION; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionRelation readCond(string _str)
    {
        WCGConditionRelation t_info = new WCGConditionRelation();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("条件配置错误 - RELATION example: enum:RelationShip Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iRelationShip = WCGResCommon.readRelationBitValue(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - RELATION example: enum:RelationShip Error Str: " + _str);
            return null;
        }
    }
}
