/*
 * Parses a colon-separated entry for collecting from a shared pool. Its layout matches the plain
 * resource-collection parser: resource type, amount, then an optional formula in the third part.
 * Short or malformed entries are logged and give null, and parts beyond the third are ignored.
 */
using System;

// 从共享资源中收集资源
public class WCGEffectCollectResourcesShare : _AWCGEffectInfo
{
    private EWCGResouceType _m_eResourceType;
    private int _m_iNumber;
    private WCGVariableGroupObj _m_sNumberVariable;
    
    public EWCGResouceType ResourceType
    {
        get {
            return _m_eResourceType;
        }
    }
    
    public int Number
    {
        get {
            return _m_iNumber;
        }
    }
    
    public WCGVariableGroupObj NumberVariable
    {
        get {
            return _m_sNumberVariable;
        }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.COLL_RES_SHARE; }
    }
    
    public static WCGEffectCollectResourcesShare readVariable(string _str) {
        WCGEffectCollectResourcesShare effectObj = new WCGEffectCollectResourcesShare();

        // coll_Resource (类型：基础值：高级值)
        string[] effectParams = _str.Split (new char[] { ':' });
        // Two parts are needed because type and amount are read without checks; "x" alone splits
        // into one part and stops here before any parsing.
        if (effectParams.Length < 2)
        {           
			UnityEngine.Debug.LogError("效果配置错误 - Coll_RES_SHARE example: enum:resource_type:basicValue(:seniorVariable) Error Str: " + _str);
            return null ;
        }

        try
        {
            effectObj._m_eResourceType = (EWCGResouceType)Enum.Parse(typeof(EWCGResouceType), effectParams[0], true);
            // For example, "type:4" stores 4 as Number and leaves NumberVariable null.
            effectObj._m_iNumber = int.Parse(effectParams[1]);
            if (effectParams.Length > 2)
            {
                effectObj._m_sNumberVariable = WCGVariableGroupObj.readVariableGroup(effectParams[2], "Coll_Resources 收集资源的效果高级公式错误： "); 
            }
            return effectObj ;
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("效果配置错误 - Coll_RES_SHARE example: enum:resource_type:basicValue(:seniorVariable) Error Str: " + _str);
            return null ;
        }
    }
}
