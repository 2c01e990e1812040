using System;
using UnityEngine;

/// <summary>
/// 目标所属队伍属性. Text: target@property.
/// </summary>
public class WCGVariableTeamPro : _AWCGBasicVariableObj
{
    private EWCGEffectTargetType _m_eTargetType;
    private EWCGTeamPropertyType _m_ePropertyType;

    public WCGVariableTeamPro()
    {
    }

    public EWCGEffectTargetType TargetType
    {
        get { return _m_eTargetType; }
    }

    public EWCGTeamPropertyType PropertyType
    {
        get { return _m_ePropertyType; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.TEAM_PRO; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariableTeamPro readVariable(string _str)
    {
        WCGVariableTeamPro t_info = new WCGVariableTeamPro();
        string[] t_strArr = _str.Split(new char[] { '@' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("高级公式配置错误 - TEAM_PRO example: enum@TargetType@PropertyType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            t_info._m_ePropertyType = (EWCGTeamPropertyType)Enum.Parse(typeof(EWCGTeamPropertyType), t_strArr[1], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - TEAM_PRO example: enum@TargetType@PropertyType Error Str: " + _str);
            return null;
        }
    }
}
