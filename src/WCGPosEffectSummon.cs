/*
 * Parses a summon effect from a unit type, an actor id and a base level, followed by up to three
 * optional formula fields for X position, Z position and level. Each optional formula goes through
 * WCGVariableGroupObj.readVariableGroup with its own error header, and fields left out stay null.
 * A short string, or an exception from any parse step, logs the same message and returns null.
 */
using System;
using UnityEngine;

public class WCGPosEffectSummon : _AWCGPosEffectInfo
{
    #region private field

    private EWCGUnitType _m_eUnitType;
    private long _m_lActorID;
    private int _m_iLevel;
    private WCGVariableGroupObj _m_sPosX;
    private WCGVariableGroupObj _m_sPosZ;
    private WCGVariableGroupObj _m_sLevelVariable;

    #endregion

    #region constructor

    public WCGPosEffectSummon()
    {
    }

    #endregion

    #region public funtion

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

    public override EWCGPosEffectType effectType
    {
        get { return EWCGPosEffectType.SUMMON; }
    }

    public static WCGPosEffectSummon readVariable(string _str)
    {
        WCGPosEffectSummon _posEffect = new WCGPosEffectSummon();
        // Splits on every ':', so no formula field can contain a colon; fields after the sixth are
        // ignored.
        string[] _argArr = _str.Split(':');
        int _len = _argArr.Length;
        // Example: "type:1001" has two fields and returns null, while "type:1001:3" fills the
        // required fields and leaves all three formulas null.
        if (_len < 3)
        {
            Debug.LogError("位置效果配置错误 - pos effect summon example: enum:type:actorId:level(:pos_x:pos_z:level_calc) Error Str: " + _str);
            return null;
        }

        try
        {
            _posEffect._m_eUnitType = (EWCGUnitType) Enum.Parse(typeof (EWCGUnitType), _argArr[0], true);
            _posEffect._m_lActorID = long.Parse(_argArr[1]);
            _posEffect._m_iLevel = int.Parse(_argArr[2]);

            // Each optional field depends on the count alone: five fields set PosX and PosZ but
            // leave LevelVariable null.
            if (_len > 3)
            {
                _posEffect._m_sPosX = WCGVariableGroupObj.readVariableGroup(_argArr[3], "summon 坐标X高级公式错误： ");
            }

            if (_len > 4)
            {
                _posEffect._m_sPosZ = WCGVariableGroupObj.readVariableGroup(_argArr[4], "summon 坐标Z高级公式错误： ");
            }

            if (_len > 5)
            {
                _posEffect._m_sLevelVariable = WCGVariableGroupObj.readVariableGroup(_argArr[5], "pos effect summon 等级高级公式错误： ");
            }

            return _posEffect;
        }
        catch (Exception)
        {
            // Reached by failures in enum or number parsing and by anything the formula reader
            // throws.
            Debug.LogError("位置效果配置错误 - pos effect summon example: enum:type:actorId:level(:pos_x:pos_z:level_calc) Error Str: " + _str);
            return null;
        }
    }

    #endregion
}
