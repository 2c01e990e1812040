using System;
using UnityEngine;

/// <summary>
/// 在坐标召唤单位. Text: unit_type:actorId:level:xFormula:zFormula(:levelFormula).
/// </summary>
public class WCGEffectSummon : _AWCGEffectInfo
{
    private EWCGUnitType _m_eUnitType;
    private long _m_lActorID;
    private int _m_iLevel;
    private WCGVariableGroupObj _m_sPosX;
    private WCGVariableGroupObj _m_sPosZ;
    private WCGVariableGroupObj _m_sLevelVariable;

    public WCGEffectSummon()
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
        get { return EWCGEffectType.SUMMON; }
    }

    // The text's fields, as the error log shows them.
    protected virtual string _example
    {
        get { return "UnitType:ActorID:Level:PosX:PosZ(:LevelVariable)"; }
    }

    // Reads the fields a subclass puts before the unit type.
    protected virtual void _readLeadFields(string[] _strArr)
    {
    }

    public static WCGEffectSummon readVariable(string _str)
    {
        return _readSummon(new WCGEffectSummon(), _str, 0);
    }

    /// <summary>
    /// Text with the type already taken off: _leadCount fields of the subclass, then the unit's;
    /// the last field keeps any further ':'. A missing field or a bad value is logged and gives
    /// null.
    /// </summary>
    protected static T _readSummon<T>(T t_info, string _str, int _leadCount) where T : WCGEffectSummon
    {
        string t_err = "效果配置错误 - " + t_info.effectType;
        string[] t_strArr = _str.Split(new char[] { ':' }, _leadCount + 6);
        if (t_strArr.Length < _leadCount + 5)
        {
            Debug.LogError(t_err + " example: enum:" + t_info._example + " Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._readLeadFields(t_strArr);
            t_info._m_eUnitType = (EWCGUnitType)Enum.Parse(typeof(EWCGUnitType), t_strArr[_leadCount], true);
            t_info._m_lActorID = long.Parse(t_strArr[_leadCount + 1]);
            t_info._m_iLevel = int.Parse(t_strArr[_leadCount + 2]);
            t_info._m_sPosX = WCGVariableGroupObj.readVariableGroup(t_strArr[_leadCount + 3], t_err + ": ");
            t_info._m_sPosZ = WCGVariableGroupObj.readVariableGroup(t_strArr[_leadCount + 4], t_err + ": ");
            if (t_strArr.Length > _leadCount + 5)
            {
                t_info._m_sLevelVariable = WCGVariableGroupObj.readVariableGroup(t_strArr[_leadCount + 5], t_err + ": ");
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError(t_err + " example: enum:" + t_info._example + " Error Str: " + _str);
            return null;
        }
    }
}
