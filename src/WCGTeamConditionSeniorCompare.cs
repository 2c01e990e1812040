/*
 * Reads three colon-separated fields into a TEAM_S_COMP team condition: two team variable groups
 * and the comparison result expected between them. The whole string is split on every colon, so
 * neither variable group text can contain a colon itself.
 */
using System;
using UnityEngine;

public class WCGTeamConditionSeniorCompare : _AWCGBasicTeamCondition
{
    #region 成员
    WCGTeamVariableGroupObj _m_eCompareDealer;
    WCGTeamVariableGroupObj _m_eCompareTargetDealer;
    EWCGCompareResult _m_eCompareResult;
    #endregion

    #region 构造
    public WCGTeamConditionSeniorCompare()
    {
    }
    #endregion

    #region 公共方法
    public WCGTeamVariableGroupObj CompareDealer
    {
        get { return _m_eCompareDealer; }
    }

    public WCGTeamVariableGroupObj CompareTargetDealer
    {
        get { return _m_eCompareTargetDealer;}
    }

    public EWCGCompareResult CompareResult
    {
        get { return _m_eCompareResult;}
    }
    #endregion

    #region 实现接口
    public override EWCGTeamConditionType conditionType
    {
        get { return EWCGTeamConditionType.TEAM_S_COMP; }
    }
    public static WCGTeamConditionSeniorCompare readCond(string _str)
    {
        WCGTeamConditionSeniorCompare t_group = new WCGTeamConditionSeniorCompare();
        string[] strArr = _str.Split(new char[] { ':' });
        // Fewer than three pieces means an operand or the result is missing. Extra pieces are
        // ignored.
        if (strArr.Length < 3)
        {
            Debug.LogError("Team条件配置错误 - Pro_Compare example: enum:target_a:target_b:compare_result Error Str: " + _str);
            return null;
        }
        try
        {
            // The first piece is the side being compared and the second is its target. Both are
            // read with the same prefix text passed to the group reader.
            t_group._m_eCompareDealer = WCGTeamVariableGroupObj.readVariableGroup(strArr[0], "Team获取队伍资源数效果高级公式错误： ");
            t_group._m_eCompareTargetDealer = WCGTeamVariableGroupObj.readVariableGroup(strArr[1], "Team获取队伍资源数效果高级公式错误： ");

            // The result name matches regardless of case. A bad name throws, and the catch returns
            // null so no partly filled condition escapes.
            t_group._m_eCompareResult = (EWCGCompareResult)System.Enum.Parse(typeof(EWCGCompareResult), strArr[2], true);
            return t_group;
        }
        catch (System.Exception)
        {
            Debug.LogError("Team条件配置错误 - Pro_Compare example: enum:target_a:target_b:compare_result Error Str: " + _str);
            return null;
        }
    }
    #endregion
}
