/*
 * Parses a colon-separated special-damage entry into an attack type, a damage type, a base value,
 * attack and power rates, and an optional advanced-formula group. The layout matches
 * WCGEffectDmgNormal but adds a leading attack-type field, which shifts every later field one
 * place right. The protected constructor starts both enums at NONE, and readVariable fills them
 * in; any bad field logs an error and returns null.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class WCGEffectDmgSpecial : _AWCGEffectInfo
{
	protected WCGEffectDmgSpecial()
	{
		_m_iBasicValue = 0;
		_m_eAtkType = EWCGAttackType.NONE;
		_m_eDmgType = EWCGDmgType.NONE;
		_m_fAttRate = 0;
		_m_fPowRate = 0;
		_m_sVariableObj = null;
	}

	/// <summary>
  /// 挖卡战斗信息 - 攻击类型
  /// </summary>
	public EWCGAttackType AtkType { get { return _m_eAtkType; } }
	/// <summary>
	/// 挖卡战斗信息 - 伤害类型
	/// </summary>
	public EWCGDmgType DmgType { get { return _m_eDmgType; } }
	/// <summary>
	//目标伤害 = 基础伤害 + 施法者攻击 * 攻击系数 + 施法者法强*魔法系数 + （高级公式计算值）
	/// </summary>
	public int BaseValue { get { return _m_iBasicValue; } }
	public int AttRate { get { return _m_fAttRate; } }
	public int PowRate { get { return _m_fPowRate; } }
	public WCGVariableGroupObj VariableObj { get { return _m_sVariableObj; } }
	public override EWCGEffectType effectType { get { return EWCGEffectType.DMG_S; } }

  private int _m_iBasicValue;
  private EWCGAttackType _m_eAtkType;
  private EWCGDmgType _m_eDmgType;
	private int _m_fAttRate;
	private int _m_fPowRate;
	private WCGVariableGroupObj _m_sVariableObj;

	public static WCGEffectDmgSpecial readVariable( string _str)
	{
		WCGEffectDmgSpecial effectDmg = new WCGEffectDmgSpecial();

		string[] strList = _str.Split( ':');
		// At least five pieces are required, and a sixth, if present, is read as the formula
		// group; later pieces are ignored. For example, "<atk>:<dmg>:200:100:30" yields base 200,
		// attack rate 100 and power rate 30.
		if( strList.Length < 5)
		{
			Debug.LogError( "效果配置错误 - DmgS example: enum:attack_type:dmg_type:basicValue:attRate:powRate(:seniorVariable) Error Str: " + _str);
			return null;
		}

		try
		{
		  effectDmg._m_eAtkType = ( EWCGAttackType)Enum.Parse( typeof( EWCGAttackType), strList[0], true);
		  effectDmg._m_eDmgType = ( EWCGDmgType)Enum.Parse( typeof( EWCGDmgType), strList[1], true);
		  effectDmg._m_iBasicValue = int.Parse( strList[2]);
			effectDmg._m_fAttRate = int.Parse( strList[3]);
			effectDmg._m_fPowRate = int.Parse( strList[4]);
			if( strList.Length > 5)
				effectDmg._m_sVariableObj = WCGVariableGroupObj.readVariableGroup( strList[5], "dmg_s 高级公式错误： ");
			return effectDmg;
		}
		catch( Exception )
		{
			Debug.LogError( "效果配置错误 - DmgS example: enum:attack_type:dmg_type:basicValue:attRate:powRate(:seniorVariable) Error Str: " + _str);
			return null;
		}
  }
}
