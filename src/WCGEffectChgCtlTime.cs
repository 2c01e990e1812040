/*
 * Parses a colon-separated control-time change into a read-only effect. It holds a control type
 * read through WCGResCommon.readControlType, a time change as a long, and an optional extra
 * formula. Fewer than two parts, or any exception while parsing, is logged and yields null.
 */
using System;
using UnityEngine;

// 改变控制时间的效果
public class WCGEffectChgCtlTime : _AWCGEffectInfo
{
    private long _m_eCTLType;
    private long _m_lChgTime;
    private WCGVariableGroupObj _m_sExVariable;
    
    public long CTLType
    {
        get {
            return _m_eCTLType;
        }
    }
    
    public long ChgTime
    {
        get {
            return _m_lChgTime;
        }
    }
    
    public WCGVariableGroupObj ExTimeVariable
    {
        get {
            return _m_sExVariable;
        }
    }
    
    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.CHG_CTL_T; }
    }
    
    public static WCGEffectChgCtlTime readVariable(string _str) {
        WCGEffectChgCtlTime effectObj = new WCGEffectChgCtlTime();
        string[] effectParams = _str.Split (new char[] { ':' });
        if (effectParams.Length < 2) {           
            
			Debug.LogError("效果配置错误 - CHG_CTL_T example: enum:target:ctlType$ctlType:chgTime(:exVariableChgTime) Error Str: " + _str);
            return null;
        }

        
        try
        {
            // The first part goes to readControlType as text, and its long result is stored as is;
            // any exception from that call is caught below and turns the result into null.
            effectObj._m_eCTLType = WCGResCommon.readControlType(effectParams[0]);
            effectObj._m_lChgTime = long.Parse(effectParams[1]);
            // Only the third part is read as the formula; any later parts are ignored.
            if (effectParams.Length > 2)
            {
                effectObj._m_sExVariable = WCGVariableGroupObj.readVariableGroup(effectParams[2], "_m_sExVariable 附加值高级公式错误： "); 
            }
            return effectObj ;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - CHG_CTL_T example: enum:target:ctlType$ctlType:chgTime(:exVariableChgTime) Error Str: " + _str);
            return null;
        }
    }
}
