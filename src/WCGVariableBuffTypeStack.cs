using System;
using UnityEngine;

/// <summary>
/// 目标身上某组buf层数. Text: target@groupId.
/// </summary>
public class WCGVariableBuffTypeStack : _AWCGBasicVariableObj
{
    private EWCGEffectTargetType _m_eTargetType;
    private long _m_lBuffTypeId;

    public WCGVariableBuffTypeStack()
    {
    }

    public EWCGEffectTargetType TargetType
    {
        get { return _m_eTargetType; }
    }

    public long BuffTypeId
    {
        get { return _m_lBuffTypeId; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.BUF_TYPE_STACK; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariableBuffTypeStack readVariable(string _str)
    {
        WCGVariableBuffTypeStack t_info = new WCGVariableBuffTypeStack();
        string[] t_strArr = _str.Split(new char[] { '@' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("高级公式配置错误 - BUF_TYPE_STACK example: enum@TargetType@BuffTypeId Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            t_info._m_lBuffTypeId = long.Parse(t_strArr[1]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - BUF_TYPE_STACK example: enum@TargetType@BuffTypeId Error Str: " + _str);
            return null;
        }
    }
}
