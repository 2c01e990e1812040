using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 是指定的单位序号(sid)之一. Text: sid:sid:... (or sid$sid).
/// </summary>
public class WCGConditionActorSid : _AWCGBasicSingleCondition
{
    private List<long> _m_lIdList = new List<long>();

    public WCGConditionActorSid()
    {
    }

    public bool isSidInRange(long _sid)
    {
        return _m_lIdList.Contains(_sid);
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.ACT_SID; }
    }

    public static WCGConditionActorSid readCond(string _str)
    {
        WCGConditionActorSid t_info = new WCGConditionActorSid();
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
            Debug.LogError("条件配置错误 - ACT_SID example: enum:sid:sid... Error Str: " + _str);
            return null;
        }
    }
}
