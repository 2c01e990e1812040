/*
 * Uses the same layout as WCGEffectRmBuff, but the first piece is a buff group id, read into
 * BuffGroupID. It is followed by an optional layer count and an optional formula group.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class WCGEffectRmTBuff : _AWCGEffectInfo
{
	public long BuffGroupID { get { return _m_lBuffGroupId; } }
	public int BuffLayer { get { return _m_iBuffLayer; } }
	public WCGVariableGroupObj LayerVariable { get { return _m_sBuffLayerVariable; } }
	public override EWCGEffectType effectType { get { return EWCGEffectType.RM_T_BUF; } }

  private long _m_lBuffGroupId;
	private int _m_iBuffLayer;
	private WCGVariableGroupObj _m_sBuffLayerVariable;

	public static WCGEffectRmTBuff readVariable( string _str)
	{
		WCGEffectRmTBuff effectTypeBuf = new WCGEffectRmTBuff();

		string[] strList = _str.Split( ':');
		if( strList.Length < 1)
		{
			Debug.LogError( "效果配置错误 - RM_T_BUF example: enum:buffGroupId(:buffLayer:layerVariable) Error Str: " + _str);
			return null;
		}

		try
		{
			effectTypeBuf._m_lBuffGroupId = long.Parse( strList[0]);
			// Without a second piece the layer count is 1, so "12" gives group 12 with layer 1.
			// "12:2:<formula>" gives layer 2 plus a formula group.
			if( strList.Length > 1)
				effectTypeBuf._m_iBuffLayer = int.Parse( strList[1]);
			else
				effectTypeBuf._m_iBuffLayer = 1;
			if( strList.Length > 2)
				effectTypeBuf._m_sBuffLayerVariable = WCGVariableGroupObj.readVariableGroup( strList[2], "Rm_t_buf 高级公式错误： ");
			return effectTypeBuf;
		}
		catch( Exception )
		{
			// Bad numbers log the whole string and return null.
			Debug.LogError( "效果配置错误 - RM_T_BUF example: enum:buffGroupId(:buffLayer:layerVariable) Error Str: " + _str);
			return null;
		}
	}	
}
