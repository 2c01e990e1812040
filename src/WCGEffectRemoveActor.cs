/*
 * Reads the whole string with bool.Parse, which accepts "true" or "false" in any letter case; any
 * other text throws to the caller.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class WCGEffectRemoveActor : _AWCGEffectInfo
{
	public bool ShouleCaclu { get { return _m_bShouldCaclu; } }
  public override EWCGEffectType effectType { get { return EWCGEffectType.REMOVE_ACTOR; } }

  private bool _m_bShouldCaclu;

	public static WCGEffectRemoveActor readVariable( string _str)
	{
    WCGEffectRemoveActor effectRemoveActor = new WCGEffectRemoveActor();
    
    effectRemoveActor._m_bShouldCaclu = bool.Parse(_str);

    return effectRemoveActor;
	}
}
