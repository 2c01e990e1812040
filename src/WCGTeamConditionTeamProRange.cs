/*
 * Reads property:min:max into a TEAM_P_R team condition that holds a team property type and a
 * float range for its value.
 */
using System;
using UnityEngine;

public class WCGTeamConditionTeamProRange : _AWCGBasicTeamCondition
{
    #region 成员
    private EWCGTeamPropertyType _m_ePropertyType;
    /// <summary>
    /// Range built from the second and third pieces.
    /// </summary>
    private WCGFloatRange _m_lRange;
    #endregion

    #region 构造
    public WCGTeamConditionTeamProRange()
    {
    }
    #endregion

    #region 公共方法
    public EWCGTeamPropertyType PropertyType
    {
        get { return _m_ePropertyType; }
    }

    public WCGFloatRange Range
    {
        get { return _m_lRange;}
    }
    #endregion

    #region 实现接口
    public override EWCGTeamConditionType conditionType
    {
        get { return EWCGTeamConditionType.TEAM_P_R; }
    }
    public static WCGTeamConditionTeamProRange readCond(string _str)
    {
        WCGTeamConditionTeamProRange t_group = new WCGTeamConditionTeamProRange();
        string[] strArr = _str.Split(new char[] { ':' });
        // The property and both bounds are required. Pieces after the third are ignored.
        if (strArr.Length < 3)
        {
            Debug.LogError("条件配置错误 - team_pro_range example: enum:property:min:max Error Str: " + _str);
            return null;
        }
        try
        {       
            // Property names match regardless of case. A bad name, or a range that cannot be
            // built, makes the method log and return null.
            t_group._m_ePropertyType = (EWCGTeamPropertyType)System.Enum.Parse(typeof(EWCGTeamPropertyType), strArr[0], true);

            t_group._m_lRange = new WCGFloatRange(strArr[1], strArr[2]);
            
            return t_group;
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - team_pro_range example: enum:property:min:max Error Str: " + _str);
            return null;
        }
    }
    #endregion
}
