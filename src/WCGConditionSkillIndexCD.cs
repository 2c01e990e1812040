using System;
using UnityEngine;

/// <summary>
/// 等级技能列表中第几个(从1起)技能的CD已好. Text: index.
/// </summary>
public class WCGConditionSkillIndexCD : _AWCGBasicSingleCondition
{
    private int _m_iSkillIdx;

    public WCGConditionSkillIndexCD()
    {
    }

    public int SkillIdx
    {
        get { return _m_iSkillIdx; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.SK_IDX_OK; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionSkillIndexCD readCond(string _str)
    {
        WCGConditionSkillIndexCD t_info = new WCGConditionSkillIndexCD();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("条件配置错误 - SK_IDX_OK example: enum:SkillIdx Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iSkillIdx = int.Parse(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - SK_IDX_OK example: enum:SkillIdx Error Str: " + _str);
            return null;
        }
    }
}
