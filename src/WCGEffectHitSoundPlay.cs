/*
 * Reads the whole string as one EWCGHitMaterialType name, matched case-insensitively.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class WCGEffectHitSoundPlay : _AWCGEffectInfo
{
	public EWCGHitMaterialType HitMaterialType { get { return _m_eHitmaterialType; } }
	public override EWCGEffectType effectType { get { return EWCGEffectType.HIT_SOUND_PLAY; } }

  private EWCGHitMaterialType _m_eHitmaterialType;

	public static WCGEffectHitSoundPlay readVariable( string _str)
	{
    WCGEffectHitSoundPlay effectHitSoundPlay = new WCGEffectHitSoundPlay();

		// A failed parse is logged, but the object is still returned with HitMaterialType left at
		// the enum's default value, so this method does not return null.
		try
		{
      effectHitSoundPlay._m_eHitmaterialType = (EWCGHitMaterialType)Enum.Parse( typeof( EWCGHitMaterialType), _str, true);
    }
    catch (Exception)
		{
			Debug.LogError( "Error Format for WCGEffectHitSoundPlay -  example: EWCGHitMaterialType...." + " Error Str: " + _str);
		}

		return effectHitSoundPlay;
	}
}
