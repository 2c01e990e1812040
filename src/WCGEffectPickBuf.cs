/*
 * Parses a buff-pick entry of target type, buff type and three integer indices into
 * WCGEffectPickBuf. Too few pieces or any parse error is logged and returns null.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class WCGEffectPickBuf : _AWCGEffectInfo
{
  public EWCGEffectTargetType aivTargetType { get { return _m_eAIVTargetType; } }
  public EWCGBuffType buffType { get { return _m_eBuffType; } }
  public int buffId_idx { get { return _m_iBuffId_idx; } }
  public int buffStack_idx { get { return _m_iBuffStack_idx; } }
  public int buffTime_idx { get { return _m_iBuffTime_idx; } }
  public override EWCGEffectType effectType { get { return EWCGEffectType.PICK_BUF; } }

  private EWCGEffectTargetType _m_eAIVTargetType;
  private EWCGBuffType _m_eBuffType;
  private int _m_iBuffId_idx;
  private int _m_iBuffStack_idx;
  private int _m_iBuffTime_idx;

	public static WCGEffectPickBuf readVariable( string _str)
	{
		WCGEffectPickBuf effectCastLaser = new WCGEffectPickBuf();

		string[] strList = _str.Split( ':');
		// Five pieces are required, and any extra ones are ignored.
		if( strList.Length < 5)
		{
			Debug.LogError( "效果配置错误 - PICK_BUF example: enum:ai_v_targetType:buffType:buffid_ai_idx:buffTime_ai_idx:buffStack_ai_idx Error Str: " + _str);
			return null;
		}

		try
		{
			// Both enum names are matched case-insensitively.
			effectCastLaser._m_eAIVTargetType = ( EWCGEffectTargetType)Enum.Parse( typeof( EWCGEffectTargetType), strList[0], true);
			effectCastLaser._m_eBuffType = ( EWCGBuffType)Enum.Parse( typeof( EWCGBuffType), strList[1], true);
			// The written order is id, time, stack, which differs from the property order. For
			// example, "<tar>:<buf>:2:3:4" sets buffId_idx 2, buffTime_idx 3 and buffStack_idx 4.
			effectCastLaser._m_iBuffId_idx = int.Parse( strList[2]);
			effectCastLaser._m_iBuffTime_idx = int.Parse( strList[3]);
			effectCastLaser._m_iBuffStack_idx = int.Parse( strList[4]);
			return effectCastLaser;
		}
		catch( Exception )
		{
			Debug.LogError( "效果配置错误 - PICK_BUF example: enum:ai_v_targetType:buffType:buffid_ai_idx:buffTime_ai_idx:buffStack_ai_idx Error Str: " + _str);
			return null;
		}
	}
}
