using System;
using UnityEngine;

/// <summary>
/// 目标身上某buf层数. Text: target@buffId.
/// </summary>
public class WCGVariableBuffStack : _AWCGBasicVariableObj
{
    private EWCGEffectTargetType _m_eTargetType;
    private long _m_lBuffID;

    public WCGVariableBuffStack()
    {
    }

    public EWCGEffectTargetType TargetType
    {
        get { return _m_eTargetType; }
    }

    public long BuffID
    {
        get { return _m_lBuffID; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.BUF_STACK; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariableBuffStack readVariable(string _str)
    {
        WCGVariableBuffStack t_info = new WCGVariableBuffStack();
        string[] t_strArr = _str.Split(new char[] { '@' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("高级公式配置错误 - BUF_STACK example: enum@TargetType@BuffID Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            t_info._m_lBuffID = long.Parse(t_strArr[1]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - BUF_STACK example: enum@TargetType@BuffID Error Str: " + _str);
            return null;
        }
    }
}
