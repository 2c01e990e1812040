/*
 * Locates a card in the card atlas window for tutorial notices. readVariable parses the card id
 * with Int64.Parse, which throws on non-numeric text, and getRect returns the atlas window's rect
 * and success flag for that card.
 */
using System;
using UnityEngine;

public class WCGTutorialNoticeCardAtlasCardRectDealer : _AWCGTutorialNoticeRectDealer
{
	private long _m_lCardId = 0;

	public override EWCGTutorialNoticeRectType noticeRectType
	{
		get
		{
			return EWCGTutorialNoticeRectType.ATLAS_CARD_RECT;
		}
	}

	public override bool getRect (out Rect _rect)
	{
		return WCGGGUIWndCardAtlas.instance.getUIRectWithActorID (_m_lCardId, out _rect);
	}

	public static WCGTutorialNoticeCardAtlasCardRectDealer readVariable (string _str)
	{
		return new WCGTutorialNoticeCardAtlasCardRectDealer ()
		{
			_m_lCardId = Int64.Parse(_str)
		};
	}
}
