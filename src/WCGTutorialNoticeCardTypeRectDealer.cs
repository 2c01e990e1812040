/*
 * Locates a card slot on the battle bar by actor unit type rather than by id. getRect passes on
 * the bar's rect and success flag.
 */
using System;
using UnityEngine;

public class WCGTutorialNoticeCardTypeRectDealer : _AWCGTutorialNoticeRectDealer
{
	private EWCGActorUnitType _m_eActorUnitType;

	public override EWCGTutorialNoticeRectType noticeRectType
	{
		get
		{
			return EWCGTutorialNoticeRectType.CARD_TYPE_RECT;
		}
	}
	
	public override bool getRect (out Rect _rect)
	{
		return WCGGGUIWndBattleBar.instance.getUIRectWithActorType(_m_eActorUnitType, out _rect);
	}

	public static WCGTutorialNoticeCardTypeRectDealer readVariable (string _str)
	{
		// Enum.Parse ignores case here, so names written in any case still match, while a name
		// outside the enum throws ArgumentException.
		return new WCGTutorialNoticeCardTypeRectDealer ()
		{
			_m_eActorUnitType =  (EWCGActorUnitType)Enum.Parse(typeof(EWCGActorUnitType), _str, true),
		};
	}
}
