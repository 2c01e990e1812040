using System;
using UnityEngine;

/// <summary>
/// 指定队伍属性. Text: groupId@property.
/// </summary>
public class WCGVariableSpecialGroupPro : _AWCGBasicVariableObj
{
    private int _m_iGroupId;
    private EWCGTeamPropertyType _m_ePropertyType;

    public WCGVariableSpecialGroupPro()
    {
    }

    public int groupId
    {
        get { return _m_iGroupId; }
    }

    public EWCGTeamPropertyType propertyType
    {
        get { return _m_ePropertyType; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.SPE_GROUP_PRO; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariableSpecialGroupPro readVariable(string _str)
    {
        WCGVariableSpecialGroupPro t_info = new WCGVariableSpecialGroupPro();
        string[] t_strArr = _str.Split(new char[] { '@' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("高级公式配置错误 - SPE_GROUP_PRO example: enum@groupId@propertyType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iGroupId = int.Parse(t_strArr[0]);
            t_info._m_ePropertyType = (EWCGTeamPropertyType)Enum.Parse(typeof(EWCGTeamPropertyType), t_strArr[1], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - SPE_GROUP_PRO example: enum@groupId@propertyType Error Str: " + _str);
            return null;
        }
    }
}
