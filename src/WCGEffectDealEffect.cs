/*
 * Parses an entry that applies another effect to a chosen target. The first part names the target
 * type, and everything after the first colon goes to WCGEffectSerializeInfo.readEffect as a nested
 * effect entry. Failures are logged and return null.
 */
using System;

// 处理效果
public class WCGEffectDealEffect : _AWCGEffectInfo
{
	private EWCGEffectTargetType        _m_eTargetType;
	private WCGEffectSerializeInfo       _m_eiEffectInfo;     

	public EWCGEffectTargetType targetType
	{
		get{return _m_eTargetType ;}
	}

	public WCGEffectSerializeInfo effectInfo
	{
		get{return _m_eiEffectInfo ;}
	}
	
	public override EWCGEffectType effectType
	{
		get { return EWCGEffectType.DEAL_EFF; }
	}

	public static WCGEffectDealEffect readVariable(string _str)
	{
		WCGEffectDealEffect         effectObj = new WCGEffectDealEffect();
        // Limiting the split to two parts keeps the nested entry's own colons intact: "a:b:c"
        // becomes "a" and "b:c".
        string[] effectParams = _str.Split(new char[] { ':' }, 2);
        if (effectParams.Length < 2)
        {
            UnityEngine.Debug.LogError("效果配置错误 - DEAL_EFF example: enum:target:effect_target:effect Error Str: " + _str);
            return null;
        }

        try
        {
            effectObj._m_eTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), effectParams[0], true);
            effectObj._m_eiEffectInfo = WCGEffectSerializeInfo.readEffect(effectParams[1]);
            return effectObj;
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("效果配置错误 - DEAL_EFF example: enum:target:effect_target:effect Error Str: " + _str);
            return null;
        }
	}
}
