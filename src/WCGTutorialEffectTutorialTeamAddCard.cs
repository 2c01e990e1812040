/*
 * Parses a BATTLE_TEAM_ADD_CARD tutorial effect made of a card id, optionally followed by ':' and
 * a card level, read through cardId and cardLevel.
 */
using System;
using UnityEngine;

public class WCGTutorialEffectTutorialTeamAddCard : _AWCGTutorialEffectInfo
{
	private long _m_lCardId;

	private int _m_lCardLevel;

	protected WCGTutorialEffectTutorialTeamAddCard()
	{
	}

	public long cardId
	{
		get
		{
			return this._m_lCardId;
		}
	}

	public int cardLevel
	{
		get
		{
			return this._m_lCardLevel;
		}
	}

	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.BATTLE_TEAM_ADD_CARD;
		}
	}

	public static WCGTutorialEffectTutorialTeamAddCard readVariable(string _str)
	{
		// Null or empty input logs the expected format and returns null.
		if (string.IsNullOrEmpty(_str))
		{
			Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialTeamAddCard example: enum:cardId(:cardLevel)， Error Str: " + _str);
			return null;
		}
		string[] array = _str.Split(new char[]
		{
			':'
		});
		if (array.Length == 0)
		{
			Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialTeamAddCard example: enum:card_id(:cardLevel) Error Str: " + _str);
			return null;
		}
		WCGTutorialEffectTutorialTeamAddCard wcgtutorialEffectTutorialTeamAddCard = new WCGTutorialEffectTutorialTeamAddCard();
		try
		{
			wcgtutorialEffectTutorialTeamAddCard._m_lCardId = long.Parse(array[0]);
			// cardLevel stays 0 when omitted: "2001" gives card 2001 at level 0, "2001:3" gives
			// level 3, and any third field is ignored.
			if (array.Length > 1)
			{
				wcgtutorialEffectTutorialTeamAddCard._m_lCardLevel = int.Parse(array[1]);
			}
			return wcgtutorialEffectTutorialTeamAddCard;
		}
		catch (Exception)
		{
			// A bad id or level, like "2001:x", is logged and returns null rather than a
			// half-filled instance.
			Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialTeamAddCard example: enum:card_id(:cardLevel) Error Str: " + _str);
		}
		return null;
	}
}
