/*
 * Builds a tutorial-effect wrapper by handing the whole configuration string to
 * WCGTutorialEffectSerializeInfo.readEffectList and keeping the list it returns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGEffectDoTutorialEffect : _AWCGEffectInfo
{
	public List<WCGTutorialEffectSerializeInfo> tutorialEffectList { get { return _m_lTutorialEffectList; } }
	public override EWCGEffectType effectType { get { return EWCGEffectType.DO_TUTORIAL; } }

	private List<WCGTutorialEffectSerializeInfo> _m_lTutorialEffectList;

	public static WCGEffectDoTutorialEffect readVariable( string _str)
	{
		// Null or empty input is logged and rejected before parsing, and a parse exception is
		// logged the same way, so callers get either the object or null.
		if (string.IsNullOrEmpty( _str))
		{
			Debug.LogError( "效果配置错误 - WCGEffectDoTutorialEffect example: 枚举:tutorial effect字符串， Error Str: " + _str);
			return null;
		}

		WCGEffectDoTutorialEffect effectShowMiniInfo = new WCGEffectDoTutorialEffect();
		try
		{
			effectShowMiniInfo._m_lTutorialEffectList = WCGTutorialEffectSerializeInfo.readEffectList( _str);

			return effectShowMiniInfo;
		}
		catch( Exception)
		{
			Debug.LogError( "效果配置错误 - WCGEffectDoTutorialEffect example: 枚举:tutorial effect字符串， Error Str: " + _str);
			return null;
		}
	}
}
