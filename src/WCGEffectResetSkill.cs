/*
 * Reads the whole string as a 64-bit CdGroupID. Nothing is caught, so Int64.Parse throws to the
 * caller on empty or non-numeric text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class WCGEffectResetSkill : _AWCGEffectInfo
{
	public long CdGroupID { get { return _m_lcdGroupID; } }
	public override EWCGEffectType effectType { get { return EWCGEffectType.RESET_CD; } }

  private long _m_lcdGroupID;

	public static WCGEffectResetSkill readVariable( string _infoStr)
  {
    WCGEffectResetSkill effect = new WCGEffectResetSkill();
    effect._m_lcdGroupID = Int64.Parse( _infoStr);
    return effect;
  }
}
