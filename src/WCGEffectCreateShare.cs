/*
 * Parses a colon-separated entry for summoning a shared object. Its field order matches the plain
 * summon parser: unit type, actor ID, level, X and Z position formulas, then an optional count and
 * level formula. readVariable logs and returns null when there are fewer than five parts or when
 * any field fails to parse.
 */
using System;
using UnityEngine;

// 召唤共享对象 的 效果
public class WCGEffectCreateShare : _AWCGEffectInfo
{
    private EWCGUnitType _m_eUnitType;
    private long _m_lActorID;
    private int _m_iLevel;
    private WCGVariableGroupObj _m_sPosX;
    private WCGVariableGroupObj _m_sPosZ;
    /// <summary>
    /// Stays 1 unless the sixth part supplies a count.
    /// </summary>
    private int           _m_iCount = 1;
    private WCGVariableGroupObj _m_sLevelVariable ;
    
    public EWCGUnitType UnitType
    {
        get {
            return _m_eUnitType;
        }
    }
    
    public long ActorID
    {
        get {
            return _m_lActorID;
        }
    }
    
    public int Level
    {
        get {
            return _m_iLevel;
        }
    }
    
    public WCGVariableGroupObj PosX
    {
        get {
            return _m_sPosX;
        }
    }
    
    public WCGVariableGroupObj PosZ
    {
        get {
            return _m_sPosZ;
        }
    }
    
    
    public int count
    {
        get {
            return _m_iCount;
        }
    }
    
    public WCGVariableGroupObj LevelVariable
    {
        get {
            return _m_sLevelVariable;
        }
    }
    
    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.CREATE_SHARE; }
    }
    
    public static WCGEffectCreateShare readVariable(string _str) {
        WCGEffectCreateShare effectObj = new WCGEffectCreateShare();
        string[] effectParams = _str.Split (new char[] { ':' });
        // Five is the minimum since indices 0 through 4 are read without a length check.
        if (effectParams.Length < 5) {           
            UnityEngine.Debug.LogError("效果配置错误 - create_share example: enum:type:actorId:level:pos_x:pos_z(:count:level_calc) Error Str: " + _str);
            return null;
        }
        
        
        try
        {
            // Fields are read strictly by position, so a missing or extra colon shifts every later
            // value; an empty fourth part, for instance, is still passed to readVariableGroup as
            // the X formula.
            effectObj._m_eUnitType = (EWCGUnitType) Enum.Parse(typeof(EWCGUnitType), effectParams[0], true);
            effectObj._m_lActorID = long.Parse(effectParams[1]);
            effectObj._m_iLevel = int.Parse(effectParams[2]);
            effectObj._m_sPosX = WCGVariableGroupObj.readVariableGroup(effectParams[3], "create_share 坐标X高级公式错误： "); 
            effectObj._m_sPosZ = WCGVariableGroupObj.readVariableGroup(effectParams[4], "create_share 坐标Z高级公式错误： "); 
            if (effectParams.Length > 5)
            {
                // A count such as "abc" throws here and discards the whole object, not just the
                // count.
                effectObj._m_iCount = int.Parse(effectParams[5]) ;
            }
            if (effectParams.Length > 6)
            {
                // Parts after the seventh are ignored.
                effectObj._m_sLevelVariable = WCGVariableGroupObj.readVariableGroup(effectParams[6], "create_share 等级高级公式错误： "); 
            }
            return effectObj ;
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("效果配置错误 - create_share example: enum:type:actorId:level:pos_x:pos_z(:count:level_calc) Error Str: " + _str);
            return null;
        }
    }
}
