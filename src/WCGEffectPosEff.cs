/*
 * Splits at the first colon. The prefix becomes the target type for the position effect, and the
 * rest, colons included, goes to WCGPosEffectSerializeInfo.readEffect.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class WCGEffectPosEff : _AWCGEffectInfo
{
  public EWCGEffectTargetType posTargetType { get { return _m_ePosTargetType; } }
  public WCGPosEffectSerializeInfo posEffect { get { return _m_pePosEffect; } }
  public override EWCGEffectType effectType { get { return EWCGEffectType.POS_EFF; } }

  private EWCGEffectTargetType _m_ePosTargetType;
  private WCGPosEffectSerializeInfo _m_pePosEffect;

	public static WCGEffectPosEff readVariable( string _str)
  {
    WCGEffectPosEff effectPosEff = new WCGEffectPosEff();
    
	  // Nothing is caught here: with no colon, IndexOf gives -1, and Substring(0, -1) throws to
	  // the caller.
	  int firstSeparatorIndex = _str.IndexOf( ":");
    effectPosEff._m_ePosTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), _str.Substring(0, firstSeparatorIndex), true);
		effectPosEff._m_pePosEffect = WCGPosEffectSerializeInfo.readEffect( _str.Substring(firstSeparatorIndex + 1)); 

    return effectPosEff;

  }
}
