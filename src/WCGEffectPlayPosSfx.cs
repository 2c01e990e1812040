/*
 * Parses one or two effect ids separated by '|' into an ally id and an enemy id for a positional
 * effect. The enemy id falls back to the ally id both while parsing and when it is read.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class WCGEffectPlayPosSfx : _AWCGEffectInfo
{
  /// <summary>
  //播放的特效Id
  /// </summary>
  public long SfxID { get { return _m_lAllySfxId; } }
  /// <summary>
  //播放的敌方特效Id
  /// </summary>
  public long EnemySfxID { get { return _m_lEnemySfxId == 0 ? _m_lAllySfxId : _m_lEnemySfxId; } }
  public override EWCGEffectType effectType { get { return EWCGEffectType.PLAY_POS_SFX; } }

  //播放id
  private long _m_lAllySfxId;
  /// <summary>
  /// Zero here makes EnemySfxID return the ally id, so "100|0" reads back as 100.
  /// </summary>
  private long _m_lEnemySfxId;

	public static WCGEffectPlayPosSfx readVariable( string _str)
	{
		if (string.IsNullOrEmpty( _str))
		{
			Debug.LogError( "效果配置错误 - play_pos_sfx example: enum:allySfxId(|enemySfxId): Error Str: " + _str);
			return null;
		}

		WCGEffectPlayPosSfx effectPlaySfx = new WCGEffectPlayPosSfx();
		// "100" stores 100 for both ids, and "100|200" stores 100 and 200. Pieces past the second
		// are ignored, and a non-numeric piece logs and returns null.
		var sfxIDs = _str.Split( '|');
		if( sfxIDs.Length < 1)
		{
			Debug.LogError( "效果配置错误 - play_pos_sfx example: enum:allySfxId(|enemySfxId): Error Str: " + _str);
			return null;
		}

		try
		{
			effectPlaySfx._m_lAllySfxId = long.Parse( sfxIDs[0]);
			if( sfxIDs.Length > 1)
			{
				effectPlaySfx._m_lEnemySfxId = long.Parse( sfxIDs[1]);
			}
			else
			{
				effectPlaySfx._m_lEnemySfxId = effectPlaySfx._m_lAllySfxId;
			}

			return effectPlaySfx;
		}
		catch( Exception )
		{
			Debug.LogError( "效果配置错误 - play_pos_sfx example: enum:allySfxId(|enemySfxId): Error Str: " + _str);
			return null;
		}
	}
}
