/*
 * Parses a heal entry of base value, power rate and an optional advanced-formula group. Unlike the
 * damage entries, it has no attack rate and no type field.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class WCGEffectHeal : _AWCGEffectInfo
{
	/// <summary>
	//目标伤害 = 基础伤害 + 施法者攻击 * 攻击系数 + 施法者法强*魔法系数 + （高级公式计算值）
	/// </summary>
	public int BaseValue { get { return _m_iBasicValue; } }
	public int PowRate { get { return _m_fPowRate; } }
	public WCGVariableGroupObj VariableObj { get { return _m_sVariableObj; } }
	public override EWCGEffectType effectType { get { return EWCGEffectType.HEAL; } }

	private int _m_iBasicValue;
	private int _m_fPowRate;
	private WCGVariableGroupObj _m_sVariableObj;

	public static WCGEffectHeal readVariable( string _str)
	{
		WCGEffectHeal effectHeal = new WCGEffectHeal();

		string[] strList = _str.Split( ':');
		// Two pieces are the minimum, and a third is taken as the formula group. For example,
		// "80:20" gives base 80 and power rate 20 with VariableObj left null; any parse error logs
		// and returns null.
		if( strList.Length < 2)
		{
			Debug.LogError( "效果配置错误 - Heal example: enum:basicValue:powRate(:seniorVariable) Error Str: " + _str);
			return null;
		}

		try
		{
			effectHeal._m_iBasicValue = int.Parse( strList[0]);
			effectHeal._m_fPowRate = int.Parse( strList[1]);
			if( strList.Length > 2)
				effectHeal._m_sVariableObj = WCGVariableGroupObj.readVariableGroup( strList[2], "Heal 高级公式错误： ");
			return effectHeal;
		}
		catch( Exception )
		{
			Debug.LogError( "效果配置错误 - Heal example: enum:basicValue:powRate(:seniorVariable) Error Str: " + _str);
			return null;
		}
	}
}
