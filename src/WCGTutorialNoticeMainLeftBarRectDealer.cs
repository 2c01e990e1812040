/*
 * Locates a main left bar button for tutorial notices by lock function type. readVariable parses
 * the type name case-insensitively with Enum.Parse, which throws on an unknown name, and getRect
 * asks WCGGGUIWndMainLeftBar for the matching rect.
 */
using System;
using UnityEngine;

public class WCGTutorialNoticeMainLeftBarRectDealer : _AWCGTutorialNoticeRectDealer
{
	private EWCGLockFuncType _m_eLockFuncType;

	public override EWCGTutorialNoticeRectType noticeRectType
	{
		get
		{
			return EWCGTutorialNoticeRectType.MAIN_LEFT_RECT;
		}
	}

	public override bool getRect (out Rect _rect)
	{
		return WCGGGUIWndMainLeftBar.instance.getUIRectWithLockFuncType (_m_eLockFuncType, out _rect);
	}
	
	public static WCGTutorialNoticeMainLeftBarRectDealer readVariable (string _str)
	{
		return new WCGTutorialNoticeMainLeftBarRectDealer ()
		{
			_m_eLockFuncType =  (EWCGLockFuncType)Enum.Parse(typeof(EWCGLockFuncType), _str, true),
		};
	}
}
