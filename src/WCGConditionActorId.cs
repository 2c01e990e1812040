using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 是指定的单位id之一. Text: id:id:... (or id$id).
/// </summary>
public class WCGConditionActorId : _AWCGBasicSingleCondition
{
    private List<long> _m_lIdList = new List<long>();

    public WCGConditionActorId()
    {
    }

    public bool isIdInRange(long _id)
    {
        return _m_lIdList.Contains(_id);
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.ACT_ID; }
    }

    public static WCGConditionActorId readCond(string _str)
    {
        WCGConditionActorId t_info = new WCGConditionActorId();
        try
        {
            string[] t_strArr = _str.Split(new char[] { ':', '$' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < t_strArr.Length; i++)
            {
                t_info._m_lIdList.Add(long.Parse(t_strArr[i]));
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - ACT_ID example: enum:actorId:actorId... Error Str: " + _str);
            return null;
        }
    }
}
