/*
 * Parses a colon-separated entry for removing camp resources into a read-only effect. It holds a
 * camp resource type, a count read as a long, and an optional extra formula from the third part.
 * Fewer than two parts, or any parse failure, is logged and yields null.
 */
using System;
using UnityEngine;

// 删除阵营资源
public class WCGEffectDelCampRes : _AWCGEffectInfo {
    private EWCGCampResouceType _m_eResType;
    private long _m_lCount;
    private WCGVariableGroupObj _m_sExVariable;
    
    public EWCGCampResouceType ResType {
        get {
            return _m_eResType;
        }
    }
    
    public long Count {
        get {
            return _m_lCount;
        }
    }
    
    public WCGVariableGroupObj ExVariable {
        get {
            return _m_sExVariable;
        }
    }
    
    public override EWCGEffectType effectType {
        get { return EWCGEffectType.DEL_CAMP_RES; }
    }
    
    public static WCGEffectDelCampRes readVariable(string _str) {
        WCGEffectDelCampRes effectObj = new WCGEffectDelCampRes();
        string[] effectParams = _str.Split (new char[] { ':' });
        if (effectParams.Length < 2) {           
            UnityEngine.Debug.LogError("效果配置错误 - DEL_CAMP_RES example: enum:type:resType:cout(:exVariable) Error Str: " + _str);
            return null;
        }

        
        try {
            // The type name is matched without regard to case, and Enum.Parse also accepts numeric
            // text.
            effectObj._m_eResType = (EWCGCampResouceType) Enum.Parse(typeof(EWCGCampResouceType), effectParams[0], true);
            // Because the count is a long, values above the int range such as 3000000000 parse
            // here, unlike the int amounts of the resource parsers.
            effectObj._m_lCount = long.Parse(effectParams[1]);
            if (effectParams.Length > 2) {
                effectObj._m_sExVariable = WCGVariableGroupObj.readVariableGroup(effectParams[2], "_m_sExVariable 附加值高级公式错误： "); 
            }
            return effectObj ;
        }
        catch (System.Exception) {
            UnityEngine.Debug.LogError("效果配置错误 - DEL_CAMP_RES example: enum:type:resType:cout(:exVariable) Error Str: " + _str);
            return null;
        }
    }
}
