/*
 * Parses a colon-separated summon entry into a read-only effect. It holds unit type, actor ID and
 * level, then X and Z position formulas, then an optional count and an optional level formula. At
 * least five parts are required because both positions are mandatory. Every failure, whether too
 * few parts or an exception while parsing, is logged and returns null.
 */
using System;
using UnityEngine;

// 召唤对象 的 效果
public class WCGEffectCreate : _AWCGEffectInfo
{
    private EWCGUnitType _m_eUnitType;
    private long _m_lActorID;
    private int _m_iLevel;
    private WCGVariableGroupObj _m_sPosX;
    private WCGVariableGroupObj _m_sPosZ;
    /// <summary>
    /// Count defaults to 1 and only changes when a sixth part is present.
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
        get { return EWCGEffectType.CREATE; }
    }
    
    public static WCGEffectCreate readVariable(string _str) {
        WCGEffectCreate effectObj = new WCGEffectCreate();
        string[] effectParams = _str.Split (new char[] { ':' });
        // With exactly five parts the object gets count 1 and no level formula; a sixth part adds
        // the count and a seventh adds the level formula.
        if (effectParams.Length < 5) {           
            
			Debug.LogError("效果配置错误 - summon example: enum:type:actorId:level:pos_x:pos_z(:count:level_calc) Error Str: " + _str);
            return null;
        }


        try
        {
            effectObj._m_eUnitType = (EWCGUnitType) Enum.Parse(typeof(EWCGUnitType), effectParams[0], true);
            effectObj._m_lActorID = long.Parse(effectParams[1]);
            effectObj._m_iLevel = int.Parse(effectParams[2]);
            effectObj._m_sPosX = WCGVariableGroupObj.readVariableGroup(effectParams[3], "summon 坐标X高级公式错误： "); 
            effectObj._m_sPosZ = WCGVariableGroupObj.readVariableGroup(effectParams[4], "summon 坐标Z高级公式错误： "); 
            if (effectParams.Length > 5)
            {
                // The count is not range-checked, so "0" or a negative number is stored as given.
                effectObj._m_iCount = int.Parse(effectParams[5]) ;
            }
            if (effectParams.Length > 6)
            {
                // A level formula can only be given together with an explicit count, since every
                // position is fixed.
                effectObj._m_sLevelVariable = WCGVariableGroupObj.readVariableGroup(effectParams[6], "summon 等级高级公式错误： "); 
            }
            return effectObj ;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - create example: enum:type:actorId:level:pos_x:pos_z(:count:level_calc) Error Str: " + _str);
            return null;
        }
    }
}
