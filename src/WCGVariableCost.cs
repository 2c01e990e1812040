using System;
using UnityEngine;

/// <summary>
/// 目标生产消耗的某种资源. Text: target@resource_type.
/// </summary>
public class WCGVariableCost : _AWCGBasicVariableObj
{
    private EWCGEffectTargetType _m_eTargetType;
    private EWCGResouceType _m_eResourceType;

    public WCGVariableCost()
    {
    }

    public EWCGEffectTargetType TargetType
    {
        get { return _m_eTargetType; }
    }

    public EWCGResouceType ResourceType
    {
        get { return _m_eResourceType; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.COST; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariableCost readVariable(string _str)
    {
        WCGVariableCost t_info = new WCGVariableCost();
        string[] t_strArr = _str.Split(new char[] { '@' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("高级公式配置错误 - COST example: enum@TargetType@ResourceType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            t_info._m_eResourceType = (EWCGResouceType)Enum.Parse(typeof(EWCGResouceType), t_strArr[1], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - COST example: enum@TargetType@ResourceType Error Str: " + _str);
            return null;
        }
    }
}
