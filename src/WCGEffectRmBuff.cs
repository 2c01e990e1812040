/*
 * Parses a buff-removal entry of buff id, optional layer count and optional layer formula group
 * into WCGEffectRmBuff.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class WCGEffectRmBuff : _AWCGEffectInfo
{
	public long BuffID { get { return _m_lBuffId; } }
	public int BuffLayer { get { return _m_iBuffLayer; } }
	public WCGVariableGroupObj LayerVariable { get { return _m_sBuffLayerVariable; } }
	public override EWCGEffectType effectType { get { return EWCGEffectType.RM_BUF; } }

  private long _m_lBuffId;
	private int _m_iBuffLayer;
	private WCGVariableGroupObj _m_sBuffLayerVariable;

	public static WCGEffectRmBuff readVariable( string _str)
	{
		WCGEffectRmBuff effectBufType = new WCGEffectRmBuff();

		// Split always yields at least one piece, so an empty string reaches long.Parse and fails
		// there.
		string[] strList = _str.Split( ':');
		if( strList.Length < 1)
		{
			Debug.LogError( "效果配置错误 - RM_BUF example: enum:buffId(:buffLayer:layerVariable) Error Str: " + _str);
			return null;
		}

		try
		{
			effectBufType._m_lBuffId = long.Parse( strList[0]);
			// The layer count defaults to 1: "5001" gives layer 1, while "5001:3" sets layer 3. A
			// third piece is read as the formula group.
			if( strList.Length > 1)
				effectBufType._m_iBuffLayer = int.Parse( strList[1]);
			else
				effectBufType._m_iBuffLayer = 1;
			if( strList.Length > 2)
				effectBufType._m_sBuffLayerVariable = WCGVariableGroupObj.readVariableGroup( strList[2], "Rm_Buf 高级公式错误： ");
			return effectBufType;
		}
		catch( Exception )
		{
			// Any parse error is logged with the whole string, and null is returned.
			Debug.LogError( "效果配置错误 - RM_BUF example: enum:buffId(:buffLayer:layerVariable) Error Str: " + _str);
			return null;
		}
	}
}
