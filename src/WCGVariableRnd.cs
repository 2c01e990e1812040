using System;
using UnityEngine;

/// <summary>
/// 0 到 maxValue-1 的随机数. Text: maxValue.
/// </summary>
public class WCGVariableRnd : _AWCGBasicVariableObj
{
    private int _m_iMaxValue;

    protected WCGVariableRnd()
    {
    }

    public int maxValue
    {
        get { return _m_iMaxValue; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.RND; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariableRnd readVariable(string _str)
    {
        WCGVariableRnd t_info = new WCGVariableRnd();
        string[] t_strArr = _str.Split(new char[] { '@' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("高级公式配置错误 - RND example: enum@maxValue Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iMaxValue = int.Parse(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - RND example: enum@maxValue Error Str: " + _str);
            return null;
        }
    }
}
