/*
 * Locates a card on the battle bar for tutorial notices. readVariable parses the card id with
 * Int64.Parse, which throws on non-numeric text, and getRect returns the bar's rect and success
 * flag for that card.
 */
using System;
using UnityEngine;

public class WCGTutorialNoticeCardRectDealer : _AWCGTutorialNoticeRectDealer
{
	private long _m_lCardId = 0;

	public override EWCGTutorialNoticeRectType noticeRectType
	{
		get
		{
			return EWCGTutorialNoticeRectType.CARD_RECT;
		}
	}
	
	public override bool getRect (out Rect _rect)
	{
		return WCGGGUIWndBattleBar.instance.getUIRectWithActorID (_m_lCardId, out _rect);
	}

	public static WCGTutorialNoticeCardRectDealer readVariable (string _str)
	{
		return new WCGTutorialNoticeCardRectDealer ()
		{
			_m_lCardId = Int64.Parse(_str)
		};
	}
}
