/*
 * Parses the ally id and optional enemy id of a played effect, written as "ally|enemy". It uses
 * the same format and fallback as WCGEffectPlayPosSfx but is tagged PLAY_SFX.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class WCGEffectPlaySfx : _AWCGEffectInfo
{
  /// <summary>
  //播放的特效Id
  /// </summary>
  public long SfxID { get { return _m_lAllySfxId; } }
  /// <summary>
  //播放的敌方特效Id
  /// </summary>
  public long EnemySfxID { get { return _m_lEnemySfxId == 0 ? _m_lAllySfxId : _m_lEnemySfxId; } }
	public override EWCGEffectType effectType { get { return EWCGEffectType.PLAY_SFX; } }

  //播放id
  private long _m_lAllySfxId;
	/// <summary>
	/// A stored 0, as from "7|0", makes EnemySfxID return the ally id 7.
	/// </summary>
	private long _m_lEnemySfxId;

	public static WCGEffectPlaySfx readVariable( string _str)
	{
		if (string.IsNullOrEmpty( _str))
		{
			Debug.LogError( "效果配置错误 - play_sfx example: enum:allySfxId(|enemySfxId) Error Str: " + _str);
			return null;
		}

		WCGEffectPlaySfx effectPlaySfx = new WCGEffectPlaySfx();
		// With one piece, the enemy id copies the ally id; with two, both are parsed. A bad number
		// logs and returns null.
		var sfxIDs = _str.Split( '|');
		if( sfxIDs.Length < 1)
		{
			Debug.LogError( "效果配置错误 - play_sfx example: enum:allySfxId(|enemySfxId) Error Str: " + _str);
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
			Debug.LogError( "效果配置错误 - play_sfx example: enum:allySfxId(|enemySfxId) Error Str: " + _str);
			return null;
		}
	}
}
