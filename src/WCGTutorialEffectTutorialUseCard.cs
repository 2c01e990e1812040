/*
 * Parses a USE_CARD tutorial effect whose whole argument is one card id, exposed through cardId.
 */
using System;
using UnityEngine;

public class WCGTutorialEffectTutorialUseCard : _AWCGTutorialEffectInfo
{
	private long _m_lCardId;

	protected WCGTutorialEffectTutorialUseCard()
	{
	}

	public long cardId
	{
		get
		{
			return this._m_lCardId;
		}
	}

	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.USE_CARD;
		}
	}

	public static WCGTutorialEffectTutorialUseCard readVariable(string _str)
	{
		if (string.IsNullOrEmpty(_str))
		{
			Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialUseCard example: enum:cardId， Error Str: " + _str);
			return null;
		}
		WCGTutorialEffectTutorialUseCard wCGTutorialEffectTutorialUseCard = new WCGTutorialEffectTutorialUseCard();
		try
		{
			// The id is read with int.Parse and widened to long. A value outside the Int32 range,
			// like 3000000000, fails here, is logged and returns null.
			wCGTutorialEffectTutorialUseCard._m_lCardId = int.Parse(_str);
			return wCGTutorialEffectTutorialUseCard;
		}
		catch (Exception)
		{
			Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialUseCard example: enum:cardId， Error Str: " + _str);
		}
		return null;
	}
}
