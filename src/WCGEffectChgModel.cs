/*
 * Wraps a model index parsed from the entry string by WCGModelIndex.readIndex. Nothing is caught
 * here, so any exception from readIndex reaches the caller instead of producing null.
 */
using UnityEngine;

// 改变模型的效果
public class WCGEffectChgModel : _AWCGEffectInfo
{
    private WCGModelIndex _m_iModel;
    
    public WCGModelIndex Model
    {
        get {
            return _m_iModel;
        }
    }
    
    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.CHG_MODEL; }
    }
    

    public static WCGEffectChgModel readVariable(string _infoStr) {
        WCGEffectChgModel effectObj = new WCGEffectChgModel();
        effectObj._m_iModel = new WCGModelIndex();
        effectObj._m_iModel.readIndex(_infoStr, string.Empty);
        return effectObj;
    }
}
