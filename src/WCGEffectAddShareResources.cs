/*
 * Parses a colon-separated entry for gaining a shared resource into a read-only effect object.
 * Only the resource type and the amount are required. Tip target, tip type, static flag and number
 * formula follow in fixed positions, and each keeps its field default when it is left out. Any
 * parse error is logged and turns the whole result into null.
 */
using System;
using UnityEngine;

// 获得共享资源（如墓碑）的效果
public class WCGEffectAddShareResources : _AWCGEffectInfo {

    private EWCGResouceType _m_eResourceType;
    private int _m_iNumber;
    private WCGVariableGroupObj _m_sNumberVariable;
    /// <summary>
    /// Defaults to true and stays true unless the fifth part is exactly "0".
    /// </summary>
    private bool _m_bStatic = true;
    private EWCGEffectTargetType _m_eShowTipTarget = EWCGEffectTargetType.INS;
    private EWCGResourceTipType _m_eTipType = EWCGResourceTipType.ADD;
    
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

    public bool isStatic {
        get {
            return _m_bStatic ;
        }
    }
    
    public WCGVariableGroupObj NumberVariable {
        get {
            return _m_sNumberVariable;
        }
    }

    public EWCGEffectTargetType showTipTarget {
        get {
            return _m_eShowTipTarget;
        }
    }

    public EWCGResourceTipType tipType {
        get {
            return _m_eTipType;
        }
    }
    
    public override EWCGEffectType effectType {
        get { return EWCGEffectType.ADD_SHARE_RES; }
    }
    
    public static WCGEffectAddShareResources readVariable(string _str) {
        WCGEffectAddShareResources effectObj = new WCGEffectAddShareResources();

        string[] effectParams = _str.Split (new char[] { ':' });
        if (effectParams.Length < 2)
        {
            Debug.LogError("效果配置错误 - Add_Resource example: enum:resource_type:basicValue(:seniorVariable) Error Str: " + _str);
            return null ;
        }
        
        try
        {
            // Parts are read by position, so a later option can only be given when every earlier
            // one is also present. For example, "type:3" yields amount 3 with tip target INS, tip
            // type ADD and static true.
            effectObj._m_eResourceType = (EWCGResouceType)Enum.Parse(typeof(EWCGResouceType), effectParams[0], true);
            effectObj._m_iNumber = int.Parse(effectParams[1]);
            if (effectParams.Length > 2)
            {
                effectObj._m_eShowTipTarget = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), effectParams[2], true);
            }
            if (effectParams.Length > 3)
            {
                effectObj._m_eTipType = (EWCGResourceTipType)Enum.Parse(typeof(EWCGResourceTipType), effectParams[3], true);
            }
            if (effectParams.Length > 4)
            {
                // Any text other than "0" counts as true, including an empty last part as in
                // "type:3:INS:ADD:".
                effectObj._m_bStatic = !effectParams[4].Equals("0");
            }
            if (effectParams.Length > 5)
            {
                effectObj._m_sNumberVariable = WCGVariableGroupObj.readVariableGroup(effectParams[5], "Add_Resource 增加资源效果高级公式错误： "); 
            }
            return effectObj ;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - Add_Resource example: enum:resource_type:basicValue(:seniorVariable) Error Str: " + _str);
            return null ;
        } 
    }
}
