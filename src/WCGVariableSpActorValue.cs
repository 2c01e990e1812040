using System;
using UnityEngine;

/// <summary>
/// 目标所属队伍中指定兵类的取值(下标). Text: target@actorId@index.
/// </summary>
public class WCGVariableSpActorValue : _AWCGBasicVariableObj
{
    private EWCGEffectTargetType _m_eTargetType;
    private long _m_lActorId;
    private int _m_iIndex;

    public WCGVariableSpActorValue()
    {
    }

    public EWCGEffectTargetType TargetType
    {
        get { return _m_eTargetType; }
    }

    public long actorId
    {
        get { return _m_lActorId; }
    }

    public int index
    {
        get { return _m_iIndex; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.SP_ACTOR_VALUE; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariableSpActorValue readVariable(string _str)
    {
        WCGVariableSpActorValue t_info = new WCGVariableSpActorValue();
        string[] t_strArr = _str.Split(new char[] { '@' }, 3);
        if (t_strArr.Length < 3)
        {
            Debug.LogError("高级公式配置错误 - SP_ACTOR_VALUE example: enum@TargetType@actorId@index Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            t_info._m_lActorId = long.Parse(t_strArr[1]);
            t_info._m_iIndex = int.Parse(t_strArr[2]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - SP_ACTOR_VALUE example: enum@TargetType@actorId@index Error Str: " + _str);
            return null;
        }
    }
}
