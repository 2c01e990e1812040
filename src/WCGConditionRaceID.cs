using System;
using UnityEngine;

/// <summary>
/// 是指定的种族. Text: raceId.
/// </summary>
public class WCGConditionRaceID : _AWCGBasicSingleCondition
{
    private long _m_lRaceID;

    public WCGConditionRaceID()
    {
    }

    public long RaceID
    {
        get { return _m_lRaceID; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.RACE_ID; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionRaceID readCond(string _str)
    {
        WCGConditionRaceID t_info = new WCGConditionRaceID();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("条件配置错误 - RACE_ID example: enum:RaceID Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_lRaceID = long.Parse(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - RACE_ID example: enum:RaceID Error Str: " + _str);
            return null;
        }
    }
}
