/*
 * Parses a damage-absorb entry whose layout matches the damage parser: damage type, basic value,
 * attack rate, power rate and an optional formula. It reports effect type DMG_X. At least four
 * parts are needed. If there are fewer, or any field fails to parse, the error is logged and null
 * is returned.
 */
using System;
using UnityEngine;

// 吸收伤害
public class WCGEffectDmgAbsorb : _AWCGEffectInfo
{
	private int             _m_iBasicValue     ;               // 基础伤害
	private EWCGDmgType     _m_eDmgType        ;              // 伤害类型
	private int _m_fAttRate     ;              // 攻击比例
	private int _m_fPowRate     ;              // 能量比例
	private WCGVariableGroupObj _m_sVariableObj;
	
	// 构造函数
	protected WCGEffectDmgAbsorb()
	{
		// Defaults are zero and null. The constructor is protected, so code outside this class and
		// its subclasses gets instances through readVariable.
		_m_iBasicValue      = 0 ;
		_m_fAttRate     = 0 ;
		_m_fPowRate     = 0 ;
		_m_sVariableObj    = null ;
	}
	
	public int BaseValue
	{
		get{return _m_iBasicValue ;}
	}
	
	public EWCGDmgType DmgType
	{
		get{return _m_eDmgType ;}
	}
	
	public int AttRate
	{
		get{return _m_fAttRate ;}
	}
	
	public int PowRate
	{
		get{return _m_fPowRate ;}
	}
	
	public WCGVariableGroupObj VariableObj
	{
		get{return _m_sVariableObj ;}
	}
	
	public override EWCGEffectType effectType
	{
		get { return EWCGEffectType.DMG_X; }
	}
	
	
    public static WCGEffectDmgAbsorb readVariable(string _str)
    {
        WCGEffectDmgAbsorb effectObj = new WCGEffectDmgAbsorb();
		string[] effectParams = _str.Split (new char[] { ':' });
		
		// A three-part entry such as "type:100:50" fails this check, since the power rate is read
		// without a length guard.
		if (effectParams.Length < 4)
		{           
			Debug.LogError("效果配置错误 - Dmg_n example: enum:dmg_type:basicValue:attRate:powRate(:seniorVariable) Error Str: " + _str);
			return null ;
		}

        try
		{
			effectObj._m_eDmgType        = (EWCGDmgType) Enum.Parse(typeof(EWCGDmgType), effectParams[0], true);
        	effectObj._m_iBasicValue     = int.Parse(effectParams[1]);
			effectObj._m_fAttRate    = int.Parse(effectParams[2]);
			effectObj._m_fPowRate    = int.Parse(effectParams[3]);
			if (effectParams.Length > 4)
			{
				// Only a fifth part triggers formula parsing.
				effectObj._m_sVariableObj    = WCGVariableGroupObj.readVariableGroup(effectParams[4], "Dmg_n 高级公式错误： "); 
			}
			return effectObj ;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - Dmg_n example: enum:dmg_type:basicValue:attRate:powRate(:seniorVariable) Error Str: " + _str);
			return null ;
        }
    }
}
