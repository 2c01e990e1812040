using System;
using UnityEngine;

/// <summary>
/// 玩家属性. Text: property_type.
/// </summary>
public class WCGPlayerVariablePlayerPro : _AWCGBasicPlayerVariableObj
{
    private EWCGPlayerPropertyType _m_ePropertyType;

    protected WCGPlayerVariablePlayerPro()
    {
    }

    public override EWCGPlayerVariableType variableType
    {
        get { return EWCGPlayerVariableType.PROPERTY; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGPlayerVariablePlayerPro readVariable(string _str)
    {
        WCGPlayerVariablePlayerPro t_info = new WCGPlayerVariablePlayerPro();
        string[] t_strArr = _str.Split(new char[] { '@' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("高级公式配置错误 - PROPERTY example: enum@PropertyType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_ePropertyType = (EWCGPlayerPropertyType)Enum.Parse(typeof(EWCGPlayerPropertyType), t_strArr[0], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - PROPERTY example: enum@PropertyType Error Str: " + _str);
            return null;
        }
    }
}
