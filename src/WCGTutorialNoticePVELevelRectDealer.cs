/*
 * Locates a PVE level in the chapter window for tutorial notices. readVariable parses the level id
 * with Int64.Parse, and getRect asks WCGGGUIWndNewPVEChapter for its rect by that id and returns
 * the window's success flag.
 */
using System;
using UnityEngine;

public class WCGTutorialNoticePVELevelRectDealer : _AWCGTutorialNoticeRectDealer
{
	private long _m_lPveLevelId = 0;

	public override EWCGTutorialNoticeRectType noticeRectType
	{
		get
		{
			return EWCGTutorialNoticeRectType.PVE_LEVEL_RECT;
		}
	}

	public override bool getRect (out Rect _rect)
	{
		return WCGGGUIWndNewPVEChapter.instance.getUIRectWithActorID (_m_lPveLevelId, out _rect);
	}

	public static WCGTutorialNoticePVELevelRectDealer readVariable (string _str)
	{
		return new WCGTutorialNoticePVELevelRectDealer ()
		{
			_m_lPveLevelId = Int64.Parse(_str)
		};
	}
}
