/*
 * Parses a colon-separated energy-gain entry into a read-only effect object whose getters expose a
 * basic value, a rate and an optional advanced formula. readVariable is the only place that sets
 * the fields. It logs and returns null when the entry is malformed.
 */
using System;
using UnityEngine;

// 增加能量的效果
public class WCGEffectAddSP : _AWCGEffectInfo {
    private int _m_iBasicValue;
    private int _m_iRate;
    private WCGVariableGroupObj _m_sVariableObj;
    
    public int BasicValue {
        get {
            return _m_iBasicValue;
        }
    }
    
    public int Rate {
        get {
            return _m_iRate;
        }
    }
    
    public WCGVariableGroupObj VariableObj {
        get {
            return _m_sVariableObj;
        }
    }
    
    public override EWCGEffectType effectType {
        get { return EWCGEffectType.ADD_SP; }
    }
    
    public static WCGEffectAddSP readVariable(string _str) {
        WCGEffectAddSP effectObj = new WCGEffectAddSP();

        // Fields are read by position: "5:10" gives BasicValue 5 and Rate 10, and a third part
        // such as "5:10:f" is passed to readVariableGroup as the formula.
        string[] effectParams = _str.Split (new char[] { ':' });
        if (effectParams.Length < 2)
        {           
			Debug.LogError("效果配置错误 - ADD_SP example: enum:basicValue:rate(:seniorVariable) Error Str: " + _str);
            return null ;
        }

        try
        {
            effectObj._m_iBasicValue = int.Parse(effectParams[0]);
            effectObj._m_iRate = int.Parse(effectParams[1]);
            if (effectParams.Length > 2)
            {
                effectObj._m_sVariableObj = WCGVariableGroupObj.readVariableGroup(effectParams[2], "Add_sp 增加能量高级公式错误： "); 
            }
            return effectObj ;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - ADD_SP example: enum:basicValue:rate(:seniorVariable) Error Str: " + _str);
            return null ;
        }
    }
}
