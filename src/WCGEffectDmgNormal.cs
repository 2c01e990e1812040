/*
 * Parses a colon-separated damage entry into a WCGEffectDmgNormal that holds a damage type, a base
 * value, attack and power rates, and an optional advanced-formula group. The constructor is
 * protected and only zeroes the fields, so outside code gets filled instances from readVariable.
 * Any parse failure is logged and yields null rather than a partly filled object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class WCGEffectDmgNormal : _AWCGEffectInfo
{
	protected WCGEffectDmgNormal()
	{
		_m_iBasicValue = 0;
		_m_fAttRate = 0;
		_m_fPowRate = 0;
		_m_sVariableObj = null;
	}

	/// <summary>
	//目标伤害 = 基础伤害 + 施法者攻击 * 攻击系数 + 施法者法强*魔法系数 + （高级公式计算值）
	/// </summary>
	public int BaseValue { get { return _m_iBasicValue; } }
	public EWCGDmgType DmgType { get { return _m_eDmgType; } }
	public int AttRate { get { return _m_fAttRate; } }
	public int PowRate { get { return _m_fPowRate; } }
	public WCGVariableGroupObj VariableObj { get { return _m_sVariableObj; } }
	public override EWCGEffectType effectType { get { return EWCGEffectType.DMG_N; } }

	private int _m_iBasicValue;
	private EWCGDmgType _m_eDmgType;
	private int _m_fAttRate;
	private int _m_fPowRate;
	private WCGVariableGroupObj _m_sVariableObj;

	public static WCGEffectDmgNormal readVariable( string _str)
	{
		WCGEffectDmgNormal effectDmg = new WCGEffectDmgNormal();

		// Split has no count limit, so only the first five pieces are read and any later ones are
		// ignored. For example, "<dmgType>:100:50:0" gives base 100, attack rate 50, power rate 0
		// and no formula group.
		string[] strList = _str.Split( ':');
		if( strList.Length < 4)
		{
			Debug.LogError( "效果配置错误 - Dmg_n example: enum:dmg_type:basicValue:attRate:powRate(:seniorVariable) Error Str: " + _str);
			return null;
		}

		try
		{
			effectDmg._m_eDmgType = ( EWCGDmgType)Enum.Parse( typeof( EWCGDmgType), strList[0], true);
			effectDmg._m_iBasicValue = int.Parse( strList[1]);
			effectDmg._m_fAttRate = int.Parse( strList[2]);
			effectDmg._m_fPowRate = int.Parse( strList[3]);
			if( strList.Length > 4)
				effectDmg._m_sVariableObj = WCGVariableGroupObj.readVariableGroup( strList[4], "Dmg_n 高级公式错误： ");
			return effectDmg;
		}
		catch( Exception )
		{
			Debug.LogError( "效果配置错误 - Dmg_n example: enum:dmg_type:basicValue:attRate:powRate(:seniorVariable) Error Str: " + _str);
			return null;
		}
	}
}
