using System;
using UnityEngine;

/// <summary>
/// 背包中某物品的数量. Text: item_type@subId.
/// </summary>
public class WCGPlayerVariableItemCount : _AWCGBasicPlayerVariableObj
{
    private EWCGItemType _m_eItemType;
    private long _m_lSubId;

    protected WCGPlayerVariableItemCount()
    {
    }

    public EWCGItemType itemType
    {
        get { return _m_eItemType; }
    }

    public long subId
    {
        get { return _m_lSubId; }
    }

    public override EWCGPlayerVariableType variableType
    {
        get { return EWCGPlayerVariableType.ITEM_COUNT; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGPlayerVariableItemCount readVariable(string _str)
    {
        WCGPlayerVariableItemCount t_info = new WCGPlayerVariableItemCount();
        string[] t_strArr = _str.Split(new char[] { '@' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("高级公式配置错误 - ITEM_COUNT example: enum@itemType@subId Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eItemType = (EWCGItemType)Enum.Parse(typeof(EWCGItemType), t_strArr[0], true);
            t_info._m_lSubId = long.Parse(t_strArr[1]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - ITEM_COUNT example: enum@itemType@subId Error Str: " + _str);
            return null;
        }
    }
}
