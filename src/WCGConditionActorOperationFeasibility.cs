using System;
using UnityEngine;

/// <summary>
/// 单位的某操作可执行. Text: operationId.
/// </summary>
public class WCGConditionActorOperationFeasibility : _AWCGBasicSingleCondition
{
    private int _m_iOperationID;

    public WCGConditionActorOperationFeasibility()
    {
    }

    public int OperationID
    {
        get { return _m_iOperationID; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.ACTOR_OPERATION_FEASIBILITY; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionActorOperationFeasibility readCond(string _str)
    {
        WCGConditionActorOperationFeasibility t_info = new WCGConditionActorOperationFeasibility();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("条件配置错误 - ACTOR_OPERATION_FEASIBILITY example: enum:OperationID Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iOperationID = int.Parse(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - ACTOR_OPERATION_FEASIBILITY example: enum:OperationID Error Str: " + _str);
            return null;
        }
    }
}
