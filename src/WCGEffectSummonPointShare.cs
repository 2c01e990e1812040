using System;
using UnityEngine;

/// <summary>
/// 在地图点(加偏移)为共享队伍召唤单位. Text: pointId:unit_type:actorId:level:xFormula:zFormula(:levelFormula).
/// </summary>
public class WCGEffectSummonPointShare : _AWCGEffectInfo
{
    private int _m_iPointId;
    private EWCGUnitType _m_eUnitType;
    private long _m_lActorID;
    private int _m_iLevel;
    private WCGVariableGroupObj _m_sPosX;
    private WCGVariableGroupObj _m_sPosZ;
    private WCGVariableGroupObj _m_sLevelVariable;

    public WCGEffectSummonPointShare()
    {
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

    public WCGVariableGroupObj PosX
    {
        get { return _m_sPosX; }
    }

    public WCGVariableGroupObj PosZ
    {
        get { return _m_sPosZ; }
    }

    public WCGVariableGroupObj LevelVariable
    {
        get { return _m_sLevelVariable; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SUMMON_POINT_SHARE; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGEffectSummonPointShare readVariable(string _str)
    {
        WCGEffectSummonPointShare t_info = new WCGEffectSummonPointShare();
        string[] t_strArr = _str.Split(new char[] { ':' }, 7);
        if (t_strArr.Length < 6)
        {
            Debug.LogError("效果配置错误 - SUMMON_POINT_SHARE example: enum:PointId:UnitType:ActorID:Level:PosX:PosZ(:LevelVariable) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iPointId = int.Parse(t_strArr[0]);
            t_info._m_eUnitType = (EWCGUnitType)Enum.Parse(typeof(EWCGUnitType), t_strArr[1], true);
            t_info._m_lActorID = long.Parse(t_strArr[2]);
            t_info._m_iLevel = int.Parse(t_strArr[3]);
            t_info._m_sPosX = WCGVariableGroupObj.readVariableGroup(t_strArr[4], "效果配置错误 - SUMMON_POINT_SHARE: ");
            t_info._m_sPosZ = WCGVariableGroupObj.readVariableGroup(t_strArr[5], "效果配置错误 - SUMMON_POINT_SHARE: ");
            if (t_strArr.Length > 6)
            {
                t_info._m_sLevelVariable = WCGVariableGroupObj.readVariableGroup(t_strArr[6], "效果配置错误 - SUMMON_POINT_SHARE: ");
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - SUMMON_POINT_SHARE example: enum:PointId:UnitType:ActorID:Level:PosX:PosZ(:LevelVariable) Error Str: " + _str);
            return null;
        }
    }
}
