using System;
using UnityEngine;

/// <summary>
/// 指定队伍取值. Text: groupId@value_type.
/// </summary>
public class WCGVariableSpecialGroupValue : _AWCGBasicVariableObj
{
    private int _m_iGroupId;
    private EWCGTeamValueType _m_eValueType;

    public WCGVariableSpecialGroupValue()
    {
    }

    public int groupId
    {
        get { return _m_iGroupId; }
    }

    public EWCGTeamValueType valueType
    {
        get { return _m_eValueType; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.SPE_GROUP_VALUE; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariableSpecialGroupValue readVariable(string _str)
    {
        WCGVariableSpecialGroupValue t_info = new WCGVariableSpecialGroupValue();
        string[] t_strArr = _str.Split(new char[] { '@' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("高级公式配置错误 - SPE_GROUP_VALUE example: enum@groupId@valueType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iGroupId = int.Parse(t_strArr[0]);
            t_info._m_eValueType = (EWCGTeamValueType)Enum.Parse(typeof(EWCGTeamValueType), t_strArr[1], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - SPE_GROUP_VALUE example: enum@groupId@valueType Error Str: " + _str);
            return null;
        }
    }
}
