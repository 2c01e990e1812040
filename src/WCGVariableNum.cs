using System;
using UnityEngine;

/// <summary>
/// 纯数字. Text: value.
/// </summary>
public class WCGVariableNum : _AWCGBasicVariableObj
{
    private long _m_lValue;

    protected WCGVariableNum()
    {
    }

    public long Value
    {
        get { return _m_lValue; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.NUM; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariableNum readVariable(string _str)
    {
        WCGVariableNum t_info = new WCGVariableNum();
        string[] t_strArr = _str.Split(new char[] { '@' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("高级公式配置错误 - NUM example: enum@Value Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_lValue = long.Parse(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - NUM example: enum@Value Error Str: " + _str);
            return null;
        }
    }
}
