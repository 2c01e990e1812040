/*
 * Defines the base for objects that find the screen rect a tutorial notice points at, together
 * with the parser that builds them. Text of the form type:value is split at its first colon. The
 * type name picks a concrete dealer, and the value goes to that dealer's readVariable.
 */
using UnityEngine;
using System;

public abstract class _AWCGTutorialNoticeRectDealer
{
	public abstract EWCGTutorialNoticeRectType noticeRectType{get;}

	public abstract bool getRect(out UnityEngine.Rect _rect);

	public static _AWCGTutorialNoticeRectDealer readRectDealer(string _infoStr)
	{
		int index = _infoStr.IndexOf ( ':' );

		string typeStr = _infoStr;
		string infoStr = null;
		// A colon at position 0 is not treated as a separator. For "CARD_RECT:1001" the type is
		// CARD_RECT and the value is 1001; any further colons stay in the value.
		if (index > 0)
		{
			typeStr = _infoStr.Substring(0 ,index);
			infoStr = _infoStr.Substring (index + 1);
		}
		
		// Case is ignored here, and an unknown type name throws ArgumentException.
		EWCGTutorialNoticeRectType noticeRectType =  (EWCGTutorialNoticeRectType)Enum.Parse(typeof(EWCGTutorialNoticeRectType), typeStr, true);
		return readRectDealer (noticeRectType , infoStr);
	}

	public static _AWCGTutorialNoticeRectDealer readRectDealer(EWCGTutorialNoticeRectType _rectType, string _infoStr)
	{
		// Without a colon the value is null. NONE and unlisted types return null, while the listed
		// parsers throw ArgumentNullException.
		switch (_rectType)
		{
		case EWCGTutorialNoticeRectType.NONE:
			return null;
			
		case EWCGTutorialNoticeRectType.CARD_RECT:
			return WCGTutorialNoticeCardRectDealer.readVariable (_infoStr);

		case EWCGTutorialNoticeRectType.CARD_TYPE_RECT:
			return WCGTutorialNoticeCardTypeRectDealer.readVariable (_infoStr);

		case EWCGTutorialNoticeRectType.TEAM_CARD_RECT:
			return WCGTutorialNoticeTeamCardRectDealer.readVariable (_infoStr);

		case EWCGTutorialNoticeRectType.MAIN_LEFT_RECT:
			return WCGTutorialNoticeMainLeftBarRectDealer.readVariable (_infoStr);

		case EWCGTutorialNoticeRectType.DAILY_TASK_RECT:
			return WCGTutorialNoticeDailyTaskItemRectDealer.readVariable (_infoStr);

		case EWCGTutorialNoticeRectType.SHOP_TAB_RECT:
			return WCGTutorialNoticeShopTabRectDealer.readVariable (_infoStr);

		case EWCGTutorialNoticeRectType.ATLAS_CARD_RECT:
			return WCGTutorialNoticeCardAtlasCardRectDealer.readVariable (_infoStr);

		case EWCGTutorialNoticeRectType.PVE_LEVEL_RECT:
			return WCGTutorialNoticePVELevelRectDealer.readVariable (_infoStr);

		case EWCGTutorialNoticeRectType.ACTOR_SCR_P:
			return WCGTutorialNoticeSidUnitRectDealer.readVariable (_infoStr);
		}
		return null;
	}
}
