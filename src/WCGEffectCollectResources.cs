/*
 * Parses a colon-separated resource-collection entry into a read-only effect holding a resource
 * type, an amount and an optional amount formula. readVariable logs and returns null when there
 * are fewer than two parts or when any part fails to parse, so callers must handle null.
 */
using System;
using UnityEngine;

// 收集资源
public class WCGEffectCollectResources : _AWCGEffectInfo {
    private EWCGResouceType _m_eResourceType;
    private int _m_iNumber;
    private WCGVariableGroupObj _m_sNumberVariable;
    
    public EWCGResouceType ResourceType {
        get {
            return _m_eResourceType;
        }
    }
    
    public int Number {
        get {
            return _m_iNumber;
        }
    }
    
    public WCGVariableGroupObj NumberVariable {
        get {
            return _m_sNumberVariable;
        }
    }
    
    public override EWCGEffectType effectType {
        get { return EWCGEffectType.COLL_RES; }
    }
    
    public static WCGEffectCollectResources readVariable(string _str) {
        WCGEffectCollectResources effectObj = new WCGEffectCollectResources();

        // coll_Resource (类型：基础值：高级值)
        string[] effectParams = _str.Split (new char[] { ':' });
        if (effectParams.Length < 2)
        {           
			Debug.LogError("效果配置错误 - Coll_Resource example: enum:resource_type:basicValue(:seniorVariable) Error Str: " + _str);
            return null ;
        }
        
        try
        {
            // Enum.Parse ignores case here and also accepts a numeric string for the enum value.
            effectObj._m_eResourceType = (EWCGResouceType)Enum.Parse(typeof(EWCGResouceType), effectParams[0], true);
            // The amount must fit an int; a value such as 3000000000 overflows, is caught below
            // and gives null.
            effectObj._m_iNumber = int.Parse(effectParams[1]);
            // Only the third part is read as the formula; any parts after it are ignored.
            if (effectParams.Length > 2)
            {
                effectObj._m_sNumberVariable = WCGVariableGroupObj.readVariableGroup(effectParams[2], "Coll_Resources 收集资源的效果高级公式错误： "); 
            }
            return effectObj ;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - Coll_Resource example: enum:resource_type:basicValue(:seniorVariable) Error Str: " + _str);
            return null ;
        }
    }
}
