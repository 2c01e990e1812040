using System;
using UnityEngine;

/// <summary>
/// 在坐标为共享队伍召唤单位. Text: unit_type:actorId:level:xFormula:zFormula(:levelFormula).
/// </summary>
public class WCGEffectSummonShare : _AWCGEffectInfo
{
    private EWCGUnitType _m_eUnitType;
    private long _m_lActorID;
    private int _m_iLevel;
    private WCGVariableGroupObj _m_sPosX;
    private WCGVariableGroupObj _m_sPosZ;
    private WCGVariableGroupObj _m_sLevelVariable;

    public WCGEffectSummonShare()
    {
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
        get { return EWCGEffectType.SUMMON_SHARE; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGEffectSummonShare readVariable(string _str)
    {
        WCGEffectSummonShare t_info = new WCGEffectSummonShare();
        string[] t_strArr = _str.Split(new char[] { ':' }, 6);
        if (t_strArr.Length < 5)
        {
            Debug.LogError("效果配置错误 - SUMMON_SHARE example: enum:UnitType:ActorID:Level:PosX:PosZ(:LevelVariable) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eUnitType = (EWCGUnitType)Enum.Parse(typeof(EWCGUnitType), t_strArr[0], true);
            t_info._m_lActorID = long.Parse(t_strArr[1]);
            t_info._m_iLevel = int.Parse(t_strArr[2]);
            t_info._m_sPosX = WCGVariableGroupObj.readVariableGroup(t_strArr[3], "效果配置错误 - SUMMON_SHARE: ");
            t_info._m_sPosZ = WCGVariableGroupObj.readVariableGroup(t_strArr[4], "效果配置错误 - SUMMON_SHARE: ");
            if (t_strArr.Length > 5)
            {
                t_info._m_sLevelVariable = WCGVariableGroupObj.readVariableGroup(t_strArr[5], "效果配置错误 - SUMMON_SHARE: ");
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - SUMMON_SHARE example: enum:UnitType:ActorID:Level:PosX:PosZ(:LevelVariable) Error Str: " + _str);
            return null;
        }
    }
}
