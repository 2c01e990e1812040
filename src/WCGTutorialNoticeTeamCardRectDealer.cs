/*
 * Locates a card in the team window for tutorial notices. readVariable parses the card id with
 * Int64.Parse, and getRect returns WCGGGUIWndTeam's rect and success flag for that id.
 */
using System;
using UnityEngine;

public class WCGTutorialNoticeTeamCardRectDealer : _AWCGTutorialNoticeRectDealer
{
	private long _m_lCardId = 0;

	public override EWCGTutorialNoticeRectType noticeRectType
	{
		get
		{
			return EWCGTutorialNoticeRectType.TEAM_CARD_RECT;
		}
	}
	
	public override bool getRect (out Rect _rect)
	{
		return WCGGGUIWndTeam.instance.getUIRectWithActorID (_m_lCardId, out _rect);
	}

	public static WCGTutorialNoticeTeamCardRectDealer readVariable (string _str)
	{
		return new WCGTutorialNoticeTeamCardRectDealer ()
		{
			_m_lCardId = Int64.Parse(_str)
		};
	}
}
