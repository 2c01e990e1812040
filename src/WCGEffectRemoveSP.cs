/*
 * Parses an SP-removal entry of base value, rate and an optional advanced-formula group into
 * WCGEffectRemoveSP, logging and returning null on bad input.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class WCGEffectRemoveSP : _AWCGEffectInfo
{
	public int BasicValue { get { return _m_iBasicValue; } }
	public int Rate { get { return _m_iRate; } }
	public WCGVariableGroupObj VariableObj { get { return _m_sVariableObj; } }
	public override EWCGEffectType effectType { get { return EWCGEffectType.RMV_SP; } }

  private int _m_iBasicValue;
	private int _m_iRate;
	private WCGVariableGroupObj _m_sVariableObj;

	public static WCGEffectRemoveSP readVariable( string _str)
	{
		WCGEffectRemoveSP effectRemoveSP = new WCGEffectRemoveSP();

		string[] strList = _str.Split( ':');
		// Two pieces are required, and a third becomes the formula group. For example, "30:5"
		// gives BasicValue 30, Rate 5 and a null VariableObj, while "30:x" fails int.Parse and
		// returns null.
		if( strList.Length < 2)
		{
			Debug.LogError( "效果配置错误 - Rmv_sp example: enum:basicValue:rate(:seniorVariable) Error Str: " + _str);
			return null;
		}

		try
		{
			effectRemoveSP._m_iBasicValue = int.Parse( strList[0]);
			effectRemoveSP._m_iRate = int.Parse( strList[1]);
			if( strList.Length > 2)
				effectRemoveSP._m_sVariableObj = WCGVariableGroupObj.readVariableGroup( strList[2], "Rmv_sp 高级公式错误： ");
			return effectRemoveSP;
		}
		catch( Exception )
		{
			Debug.LogError( "效果配置错误 - Rmv_sp example: enum:basicValue:rate(:seniorVariable) Error Str: " + _str);
			return null;
		}
	}
}
