using System;
using UnityEngine;

/// <summary>
/// 技能CD已好. Text: skillId:skillLevel.
/// </summary>
public class WCGConditionSkillCD : _AWCGBasicSingleCondition
{
    private long _m_lSkillID;
    private int _m_iSkillLevel;

    public WCGConditionSkillCD()
    {
    }

    public long SkillID
    {
        get { return _m_lSkillID; }
    }

    public int SkillLevel
    {
        get { return _m_iSkillLevel; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.SK_OK; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionSkillCD readCond(string _str)
    {
        WCGConditionSkillCD t_info = new WCGConditionSkillCD();
        string[] t_strArr = _str.Split(new char[] { ':' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("条件配置错误 - SK_OK example: enum:SkillID:SkillLevel Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_lSkillID = long.Parse(t_strArr[0]);
            t_info._m_iSkillLevel = int.Parse(t_strArr[1]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - SK_OK example: enum:SkillID:SkillLevel Error Str: " + _str);
            return null;
        }
    }
}
