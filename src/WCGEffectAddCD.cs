/*
 * Parses an ADD_CD effect string into a cooldown group ID, a time amount and an optional time
 * formula. readVariable splits on ':' and the read-only properties expose the values. For example,
 * "5:2000" gives group 5, time 2000 and a null TimeVariable.
 */
using System;

/// <summary>
/// 增加技能CD时间效果
/// </summary>
public class WCGEffectAddCD : _AWCGEffectInfo
{
    private long _m_lCDGroupID;                 // cd组ID
    private long _m_fCDTime;                      // cd时间
    private WCGVariableGroupObj _m_sBuffTimeVariable;

    public WCGEffectAddCD() { }

    public long CDGroupID
    {
        get { return _m_lCDGroupID; }
    }

    public long CDTime
    {
        get { return _m_fCDTime; }
    }

    public WCGVariableGroupObj TimeVariable
    {
        get { return _m_sBuffTimeVariable; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.ADD_CD; }
    }

    /// <summary>
    /// Fewer than two fields, a number that does not parse as a 64-bit integer, or a throwing
    /// formula read all log an error and return null.
    /// </summary>
    public static WCGEffectAddCD readVariable(string _str)
    {
        WCGEffectAddCD variable = new WCGEffectAddCD();
        string[] arrayStr = _str.Split(':');

        if (arrayStr.Length < 2)
        {
            UnityEngine.Debug.LogError("效果配置错误 - ADD_CD example: enum:buffGroupId:buffTime(:timeVariable) Error Str: " + _str);
            return null;
        }

        try
        {
            variable._m_lCDGroupID = Int64.Parse(arrayStr[0]);
            variable._m_fCDTime = Int64.Parse(arrayStr[1]);

            if (arrayStr.Length > 2)
            {
                variable._m_sBuffTimeVariable = WCGVariableGroupObj.readVariableGroup(arrayStr[2], "Add cd 效果时间高级公式错误： ");
            }

            return variable;
        }
        catch (Exception)
        {
            UnityEngine.Debug.LogError("效果配置错误 - ADD_BUF example: enum:buffId:buffTime(:timeVariable) Error Str: " + _str);
            return null;
        }
    }
}
