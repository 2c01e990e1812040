using System;
using UnityEngine;

/// <summary>
/// 目标属性. Text: target@property.
/// </summary>
public class WCGVariablePro : _AWCGBasicVariableObj
{
    private EWCGEffectTargetType _m_eTargetType;
    private EWCGPropertyType _m_ePropertyType;

    public WCGVariablePro()
    {
    }

    public EWCGEffectTargetType TargetType
    {
        get { return _m_eTargetType; }
    }

    public EWCGPropertyType PropertyType
    {
        get { return _m_ePropertyType; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.PRO; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariablePro readVariable(string _str)
    {
        WCGVariablePro t_info = new WCGVariablePro();
        string[] t_strArr = _str.Split(new char[] { '@' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("高级公式配置错误 - PRO example: enum@TargetType@PropertyType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            t_info._m_ePropertyType = (EWCGPropertyType)Enum.Parse(typeof(EWCGPropertyType), t_strArr[1], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - PRO example: enum@TargetType@PropertyType Error Str: " + _str);
            return null;
        }
    }
}
