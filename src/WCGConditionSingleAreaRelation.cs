using System;
using UnityEngine;

/// <summary>
/// 所在区域的归属队伍关系. Text: relation$relation.
/// </summary>
public class WCGConditionSingleAreaRelation : _AWCGBasicSingleCondition
{
    private int _m_iRelationShip;

    public WCGConditionSingleAreaRelation()
    {
    }

    public int RelationShip
    {
        get { return _m_iRelationShip; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.AREA_RELATION; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionSingleAreaRelation readCond(string _str)
    {
        WCGConditionSingleAreaRelation t_info = new WCGConditionSingleAreaRelation();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("条件配置错误 - AREA_RELATION example: enum:RelationShip Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iRelationShip = WCGResCommon.readRelationBitValue(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - AREA_RELATION example: enum:RelationShip Error Str: " + _str);
            return null;
        }
    }
}
