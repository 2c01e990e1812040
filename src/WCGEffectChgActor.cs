/*
 * Parses a colon-separated entry that changes an actor into a read-only effect holding a unit
 * type, an actor ID, a level and an optional level formula. readVariable needs at least three
 * parts. It logs and returns null when there are too few parts or when any parse fails, and
 * otherwise returns the filled object.
 */
using System;
using UnityEngine;

// 改变actor 的效果
public class WCGEffectChgActor : _AWCGEffectInfo
{
    private EWCGUnitType _m_eUnitType;
    private long _m_lActorID;
    private int _m_iLevel ;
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
    
    public WCGVariableGroupObj LevelVariable
    {
        get {
            return _m_sLevelVariable;
        }
    }
    
    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.CHG_ACTOR; }
    }
    
    public static WCGEffectChgActor readVariable(string _str) {
        WCGEffectChgActor effectObj = new WCGEffectChgActor();
        string[] effectParams = _str.Split (new char[] { ':' });
        // Three parts are the minimum because unit type, ID and level are all read without a
        // length check; only the fourth part, the level formula, is optional.
        if (effectParams.Length < 3) {           
            
			Debug.LogError("效果配置错误 - summon example: enum:type:actorId:level:pos_x:pos_z(:level_calc) Error Str: " + _str);
            return null;
        }

        
        try
        {
            effectObj._m_eUnitType = (EWCGUnitType) Enum.Parse(typeof(EWCGUnitType), effectParams[0], true);
            // The ID is parsed as a long, so values beyond the int range are accepted here.
            effectObj._m_lActorID = long.Parse(effectParams[1]);
            effectObj._m_iLevel = int.Parse(effectParams[2]);
            if (effectParams.Length > 3)
            {
                effectObj._m_sLevelVariable = WCGVariableGroupObj.readVariableGroup(effectParams[3], "summon 召唤对象等级高级公式错误： "); 
            }
            return effectObj ;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - summon example: enum:type:actorId:level:pos_x:pos_z(:level_calc) Error Str: " + _str);
            return null;
        }
    }
}
