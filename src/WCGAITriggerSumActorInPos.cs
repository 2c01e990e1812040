/*
 * Describes summoning one unit for a group at fixed x and z coordinates, each optionally shifted
 * by a formula. Read parses colon-separated text field by field and, if any field fails, logs the
 * whole text and returns null instead of a partial trigger.
 */
using System;
using UnityEngine;

/// <summary>
/// 在坐标(加公式偏移)为指定队伍召唤单位. Text: groupId:unit_type:actorId:level:op_state:x:z(:xFormula:zFormula).
/// </summary>
public class WCGAITriggerSumActorInPos : _AWCGBasicAITrigger
{
    private int _m_iGroupId;
    private EWCGUnitType _m_eUnitType;
    private long _m_lActorID;
    private int _m_iLevel;
    private EWCGActorOpState _m_eInitState;
    /// <summary>
    /// Base coordinates are parsed as plain integers; the two formula fields below are kept apart
    /// from them and may be null.
    /// </summary>
    private int _m_iPosX;
    private int _m_iPosZ;
    private WCGVariableGroupObj _m_sPosXV;
    private WCGVariableGroupObj _m_sPosZV;

    public WCGAITriggerSumActorInPos()
    {
    }

    public int GroupId
    {
        get { return _m_iGroupId; }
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

    public int PosX
    {
        get { return _m_iPosX; }
    }

    public int PosZ
    {
        get { return _m_iPosZ; }
    }

    public WCGVariableGroupObj PosXV
    {
        get { return _m_sPosXV; }
    }

    public WCGVariableGroupObj PosZV
    {
        get { return _m_sPosZV; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.SUM_T_POS; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGAITriggerSumActorInPos read(string _str)
    {
        WCGAITriggerSumActorInPos t_info = new WCGAITriggerSumActorInPos();
        // Count 9 keeps any colons after the eighth field inside the z formula; seven fields are
        // required.
        string[] t_strArr = _str.Split(new char[] { ':' }, 9);
        if (t_strArr.Length < 7)
        {
            Debug.LogError("ai 触发配置错误 - SUM_T_POS example: enum:GroupId:UnitType:ActorID:Level:initState:PosX:PosZ(:PosXV)(:PosZV) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iGroupId = int.Parse(t_strArr[0]);
            // Enum fields match names without regard to case; a bad name throws and ends in the
            // catch.
            t_info._m_eUnitType = (EWCGUnitType)Enum.Parse(typeof(EWCGUnitType), t_strArr[1], true);
            t_info._m_lActorID = long.Parse(t_strArr[2]);
            t_info._m_iLevel = int.Parse(t_strArr[3]);
            t_info._m_eInitState = (EWCGActorOpState)Enum.Parse(typeof(EWCGActorOpState), t_strArr[4], true);
            // int.Parse takes a leading sign, so with T and S as enum names "2:T:1001:1:S:10:-5"
            // gives PosX 10 and PosZ -5, with both formulas null.
            t_info._m_iPosX = int.Parse(t_strArr[5]);
            t_info._m_iPosZ = int.Parse(t_strArr[6]);
            // The x formula comes eighth and the z formula ninth; a z formula cannot be given
            // alone, since the eighth field is always read as x.
            if (t_strArr.Length > 7)
            {
                t_info._m_sPosXV = WCGVariableGroupObj.readVariableGroup(t_strArr[7], "ai 触发配置错误 - SUM_T_POS: ");
            }
            if (t_strArr.Length > 8)
            {
                t_info._m_sPosZV = WCGVariableGroupObj.readVariableGroup(t_strArr[8], "ai 触发配置错误 - SUM_T_POS: ");
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("ai 触发配置错误 - SUM_T_POS example: enum:GroupId:UnitType:ActorID:Level:initState:PosX:PosZ(:PosXV)(:PosZV) Error Str: " + _str);
            return null;
        }
    }
}
