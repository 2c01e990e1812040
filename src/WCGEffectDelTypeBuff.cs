/*
 * Reads the entire entry as one buff type name, matched without regard to case and without
 * splitting. The protected constructor starts the type at NONE. On a parse failure the error is
 * logged and null is returned instead.
 */
using System;
using UnityEngine;

// 删除指定类型的buff的效果
public class WCGEffectDelTypeBuff : _AWCGEffectInfo
{
	private EWCGBuffType          _m_eBuffType;
	
	// 构造函数
	protected WCGEffectDelTypeBuff()
	{
		_m_eBuffType = EWCGBuffType.NONE;
	}
	
	public EWCGBuffType BuffType
	{
		get{return _m_eBuffType ;}
	}
	
	public override EWCGEffectType effectType
	{
		get { return EWCGEffectType.DEL_T_BUF; }
	}
	
	
    public static WCGEffectDelTypeBuff readVariable(string _str)
    {
		WCGEffectDelTypeBuff effectObj = new WCGEffectDelTypeBuff();

        try
        {
            // Since the string is not split, any colon left in it makes Enum.Parse fail.
            effectObj._m_eBuffType = (EWCGBuffType) Enum.Parse(typeof(EWCGBuffType), _str, true);
			return effectObj ;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误DelTypeBuff -  example: enum:target:buffType Error Str: " + _str);
            return null;
        }
    }
}
