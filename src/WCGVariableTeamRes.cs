using System;
using UnityEngine;

/// <summary>
/// 指定队伍资源. Text: groupId@resource_type.
/// </summary>
public class WCGVariableTeamRes : _AWCGBasicVariableObj
{
    private int _m_iGroupId;
    private EWCGResouceType _m_eValueType;

    public WCGVariableTeamRes()
    {
    }

    public int groupId
    {
        get { return _m_iGroupId; }
    }

    public EWCGResouceType valueType
    {
        get { return _m_eValueType; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.SPE_GROUP_RES; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariableTeamRes readVariable(string _str)
    {
        WCGVariableTeamRes t_info = new WCGVariableTeamRes();
        string[] t_strArr = _str.Split(new char[] { '@' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("高级公式配置错误 - SPE_GROUP_RES example: enum@groupId@valueType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iGroupId = int.Parse(t_strArr[0]);
            t_info._m_eValueType = (EWCGResouceType)Enum.Parse(typeof(EWCGResouceType), t_strArr[1], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - SPE_GROUP_RES example: enum@groupId@valueType Error Str: " + _str);
            return null;
        }
    }
}
