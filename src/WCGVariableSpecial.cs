using System;
using UnityEngine;

/// <summary>
/// 特殊变量(距离, 时间). Text: special_type.
/// </summary>
public class WCGVariableSpecial : _AWCGBasicVariableObj
{
    private EWCGSpecialVariableType _m_eSpecialVariableType;

    public WCGVariableSpecial()
    {
    }

    public EWCGSpecialVariableType SpecialVariableType
    {
        get { return _m_eSpecialVariableType; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.SPECIAL; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariableSpecial readVariable(string _str)
    {
        WCGVariableSpecial t_info = new WCGVariableSpecial();
        string[] t_strArr = _str.Split(new char[] { '@' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("高级公式配置错误 - SPECIAL example: enum@SpecialVariableType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eSpecialVariableType = (EWCGSpecialVariableType)Enum.Parse(typeof(EWCGSpecialVariableType), t_strArr[0], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - SPECIAL example: enum@SpecialVariableType Error Str: " + _str);
            return null;
        }
    }
}
