using System;
using UnityEngine;

/// <summary>
/// 以目标为施法者, 其所属者为目标算出的公式. Text: target@formula.
/// </summary>
public class WCGVariableOwnerValue : _AWCGBasicVariableObj
{
    private EWCGEffectTargetType _m_eOwnerTargetType;
    private WCGVariableGroupObj _m_sVariableInfo;

    public WCGVariableOwnerValue()
    {
    }

    public EWCGEffectTargetType ownerTargetType
    {
        get { return _m_eOwnerTargetType; }
    }

    public WCGVariableGroupObj variableInfo
    {
        get { return _m_sVariableInfo; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.OWNER_V; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariableOwnerValue readVariable(string _str)
    {
        WCGVariableOwnerValue t_info = new WCGVariableOwnerValue();
        string[] t_strArr = _str.Split(new char[] { '@' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("高级公式配置错误 - OWNER_V example: enum@ownerTargetType@variableInfo Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eOwnerTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            t_info._m_sVariableInfo = WCGVariableGroupObj.readVariableGroup(t_strArr[1], "高级公式配置错误 - OWNER_V: ");
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - OWNER_V example: enum@ownerTargetType@variableInfo Error Str: " + _str);
            return null;
        }
    }
}
