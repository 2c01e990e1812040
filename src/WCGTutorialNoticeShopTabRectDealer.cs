/*
 * Locates a shop tab for tutorial notices. readVariable turns the text into an EWCGShopType with
 * case-insensitive Enum.Parse, which throws on unknown names, and getRect asks WCGGGUIWndShop for
 * the tab's rect.
 */
using System;
using UnityEngine;

public class WCGTutorialNoticeShopTabRectDealer : _AWCGTutorialNoticeRectDealer
{
	private EWCGShopType _m_eShopType;

	public override EWCGTutorialNoticeRectType noticeRectType
	{
		get
		{
			return EWCGTutorialNoticeRectType.SHOP_TAB_RECT;
		}
	}

	public override bool getRect (out Rect _rect)
	{
		return WCGGGUIWndShop.instance.getUIRectWithShopType (_m_eShopType, out _rect);
	}
	
	public static WCGTutorialNoticeShopTabRectDealer readVariable (string _str)
	{
		return new WCGTutorialNoticeShopTabRectDealer ()
		{
			_m_eShopType =  (EWCGShopType)Enum.Parse(typeof(EWCGShopType), _str, true),
		};
	}
}
