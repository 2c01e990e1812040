/*
 * Describes summoning one unit for a group at a map point, with optional formula offsets on x and
 * z. Read fills the fields from colon-separated text, parsing them in field order, and any throw
 * during parsing discards the whole trigger with a log line and a null result.
 */
using System;
using UnityEngine;

/// <summary>
/// 在地图点(加偏移)为指定队伍召唤单位. Text: groupId:pointId:unit_type:actorId:level:op_state(:xFormula:zFormula).
/// </summary>
public class WCGAITriggerSumActorInPoint : _AWCGBasicAITrigger
{
    /// <summary>
    /// Fields hold only what read parsed; there are no setters, so a trigger is fixed once read
    /// returns.
    /// </summary>
    private int _m_iGroupId;
    private int _m_iPointId;
    private EWCGUnitType _m_eUnitType;
    private long _m_lActorID;
    private int _m_iLevel;
    private EWCGActorOpState _m_eInitState;
    private WCGVariableGroupObj _m_sPosX;
    private WCGVariableGroupObj _m_sPosZ;

    public WCGAITriggerSumActorInPoint()
    {
    }

    public int GroupId
    {
        get { return _m_iGroupId; }
    }

    public int PointId
    {
        get { return _m_iPointId; }
    }

    public EWCGUnitType UnitType
    {
        get { return _m_eUnitType; }
    }

    public long ActorID
    {
        get { return _m_lActorID; }
    }

    public int Level
    {
        get { return _m_iLevel; }
    }

    public EWCGActorOpState initState
    {
        get { return _m_eInitState; }
    }

    public WCGVariableGroupObj PosX
    {
        get { return _m_sPosX; }
    }

    public WCGVariableGroupObj PosZ
    {
        get { return _m_sPosZ; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.SUM_T_POINT; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGAITriggerSumActorInPoint read(string _str)
    {
        WCGAITriggerSumActorInPoint t_info = new WCGAITriggerSumActorInPoint();
        // Count 8 leaves colons past the seventh field inside the z formula; six fields are the
        // minimum.
        string[] t_strArr = _str.Split(new char[] { ':' }, 8);
        if (t_strArr.Length < 6)
        {
            Debug.LogError("ai 触发配置错误 - SUM_T_POINT example: enum:GroupId:PointId:UnitType:ActorID:Level:initState(:PosX)(:PosZ) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iGroupId = int.Parse(t_strArr[0]);
            t_info._m_iPointId = int.Parse(t_strArr[1]);
            // Unit type and op state are enum names matched regardless of case; an unknown one
            // throws into the catch.
            t_info._m_eUnitType = (EWCGUnitType)Enum.Parse(typeof(EWCGUnitType), t_strArr[2], true);
            t_info._m_lActorID = long.Parse(t_strArr[3]);
            t_info._m_iLevel = int.Parse(t_strArr[4]);
            t_info._m_eInitState = (EWCGActorOpState)Enum.Parse(typeof(EWCGActorOpState), t_strArr[5], true);
            // Offsets are positional: a z formula can only follow an x formula, and either one
            // left out stays null. With T and S as enum names, "1:5:T:1001:2:S:fx" sets PosX from
            // "fx" and leaves PosZ null.
            if (t_strArr.Length > 6)
            {
                t_info._m_sPosX = WCGVariableGroupObj.readVariableGroup(t_strArr[6], "ai 触发配置错误 - SUM_T_POINT: ");
            }
            if (t_strArr.Length > 7)
            {
                t_info._m_sPosZ = WCGVariableGroupObj.readVariableGroup(t_strArr[7], "ai 触发配置错误 - SUM_T_POINT: ");
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("ai 触发配置错误 - SUM_T_POINT example: enum:GroupId:PointId:UnitType:ActorID:Level:initState(:PosX)(:PosZ) Error Str: " + _str);
            return null;
        }
    }
}
