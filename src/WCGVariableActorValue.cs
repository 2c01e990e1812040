using System;
using UnityEngine;

/// <summary>
/// 目标所属队伍中该兵类的取值(下标). Text: target@index.
/// </summary>
public class WCGVariableActorValue : _AWCGBasicVariableObj
{
    private EWCGEffectTargetType _m_eTargetType;
    private int _m_iIndex;

    public WCGVariableActorValue()
    {
    }

    public EWCGEffectTargetType TargetType
    {
        get { return _m_eTargetType; }
    }

    public int index
    {
        get { return _m_iIndex; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.ACTOR_VALUE; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariableActorValue readVariable(string _str)
    {
        WCGVariableActorValue t_info = new WCGVariableActorValue();
        string[] t_strArr = _str.Split(new char[] { '@' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("高级公式配置错误 - ACTOR_VALUE example: enum@TargetType@index Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            t_info._m_iIndex = int.Parse(t_strArr[1]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - ACTOR_VALUE example: enum@TargetType@index Error Str: " + _str);
            return null;
        }
    }
}
