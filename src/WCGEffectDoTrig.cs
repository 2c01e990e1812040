/*
 * Wraps one AI trigger read from configuration. The text before the first colon names the trigger
 * type, and everything after it, colons included, goes to _AWCGBasicAITrigger.readAITrigger.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class WCGEffectDoTrig : _AWCGEffectInfo
{
  public _AWCGBasicAITrigger aiTrigger {  get { return _m_atAITrigger; } }
  public override EWCGEffectType effectType { get { return EWCGEffectType.DO_TRIG; } }

  private _AWCGBasicAITrigger _m_atAITrigger;

	public static WCGEffectDoTrig readVariable( string _str)
	{
		WCGEffectDoTrig effectCastLaser = new WCGEffectDoTrig();

		try
		{
			int indexEnd = _str.IndexOf( ':');
			// If there is no colon (-1) or the colon is at position 0, this returns null without
			// logging; only exceptions reach the log.
			if( 0 >= indexEnd)
				return null;
			//AI节点类型
			var aiTriggerType = ( EWCGAITriggerType)Enum.Parse( typeof( EWCGAITriggerType), _str.Substring( 0, indexEnd), true);

			effectCastLaser._m_atAITrigger = _AWCGBasicAITrigger.readAITrigger( aiTriggerType, _str.Substring( indexEnd + 1));

			return effectCastLaser;
		}
		catch( Exception)
		{
			Debug.LogError( "效果配置错误 - DO_TRIG example: enum:ai_trigger Error Str: " + _str);
			return null;
		}
	}
}
