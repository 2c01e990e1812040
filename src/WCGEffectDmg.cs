/*
 * Parses a colon-separated damage entry into a read-only effect. It holds damage type, basic
 * value, attack rate and power rate, plus an optional formula from the fifth part. Four parts are
 * the minimum. Shorter entries, and any parse exception, are logged and return null.
 */
using System;
using UnityEngine;

// 伤害
public class WCGEffectDmg : _AWCGEffectInfo
{
	private int             _m_iBasicValue     ;               // 基础伤害
	private EWCGDmgType     _m_eDmgType        ;              // 伤害类型
	private int _m_fAttRate     ;              // 攻击比例
	private int _m_fPowRate     ;              // 能量比例
	private WCGVariableGroupObj _m_sVariableObj;
	
	// 构造函数
	protected WCGEffectDmg()
	{
		// The constructor sets zero and null defaults; the damage type keeps its enum default
		// until readVariable assigns it.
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
		get { return EWCGEffectType.DMG; }
	}
	
	
    public static WCGEffectDmg readVariable(string _str)
    {
		WCGEffectDmg effectObj = new WCGEffectDmg();
		string[] effectParams = _str.Split (new char[] { ':' });
		
		if (effectParams.Length < 4)
		{           
			Debug.LogError("效果配置错误 - Dmg example: enum:dmg_type:basicValue:attRate:powRate(:seniorVariable) Error Str: " + _str);
			return null ;
		}

        try
		{
			// For example, "type:100:50:0" gives basic value 100, attack rate 50 and power rate 0,
			// with no formula.
			effectObj._m_eDmgType        = (EWCGDmgType) Enum.Parse(typeof(EWCGDmgType), effectParams[0], true);
        	effectObj._m_iBasicValue     = int.Parse(effectParams[1]);
			effectObj._m_fAttRate    = int.Parse(effectParams[2]);
			effectObj._m_fPowRate    = int.Parse(effectParams[3]);
			// Parts beyond the fifth are ignored.
			if (effectParams.Length > 4)
			{
				effectObj._m_sVariableObj    = WCGVariableGroupObj.readVariableGroup(effectParams[4], "Dmg 高级公式错误： "); 
			}
			return effectObj ;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - Dmg example: enum:dmg_type:basicValue:attRate:powRate(:seniorVariable) Error Str: " + _str);
			return null ;
        }
    }
}
