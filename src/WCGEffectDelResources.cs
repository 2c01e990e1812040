/*
 * Parses a colon-separated entry for removing resources into a read-only effect: resource type,
 * amount, and an optional amount formula. readVariable logs and returns null when there are fewer
 * than two parts or when any part fails to parse, so the caller gets either a complete object or
 * null.
 */
using System;
using UnityEngine;

// 删除资源
public class WCGEffectDelResources : _AWCGEffectInfo {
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
        get { return EWCGEffectType.DEL_RES; }
    }
    
    public static WCGEffectDelResources readVariable(string _str) {
        WCGEffectDelResources effectObj = new WCGEffectDelResources();

        // del_Resource (类型：基础值：高级值)
        string[] effectParams = _str.Split (new char[] { ':' });
        // Both type and amount are mandatory; a lone type with no colon splits into one part and
        // stops here.
        if (effectParams.Length < 2) {
            Debug.LogError("效果配置错误 - del_Resource example: enum:resource_type:basicValue(:seniorVariable) Error Str: " + _str);
            return null ;
        }
        
        try {
            effectObj._m_eResourceType = (EWCGResouceType)Enum.Parse(typeof(EWCGResouceType), effectParams[0], true);
            // The amount is an int, so "-2" is accepted as is, and a value past the int range is
            // caught below as an error.
            effectObj._m_iNumber = int.Parse(effectParams[1]);
            if (effectParams.Length > 2) {
                effectObj._m_sNumberVariable = WCGVariableGroupObj.readVariableGroup(effectParams[2], "del_resource 删除资源效果高级公式错误： "); 
            }
            return effectObj ;
        }
        catch (System.Exception) {
            Debug.LogError("效果配置错误 - del_Resource example: enum:resource_type:basicValue(:seniorVariable) Error Str: " + _str);
            return null ;
        }
    }
}
