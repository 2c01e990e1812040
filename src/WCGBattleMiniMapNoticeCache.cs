/*
 * Pools minimap notice windows cloned from a template under one parent. A new or reset notice is
 * kept at scale 0 with its animation stopped until a user shows it. Item discard calls the
 * window's own discard, and the pool-level _discard adds nothing.
 */
using UnityEngine;
using GarvaFen;

public class WCGBattleMiniMapNoticeCache : _AALCacheController<WCGGGUIWndBattleMiniMapNotice, WCGGGUIMonoBattleMiniMapNotice>
{
	Transform _m_tParentTrans = null;

	/// <summary>
	/// A null parent leaves _m_tParentTrans null, so SetParent in _createItem places clones at the
	/// scene root.
	/// </summary>
	public WCGBattleMiniMapNoticeCache(GameObject _NoticeParent, int _minCount, int _maxCount) : base(_minCount, _maxCount)
	{
		if (_NoticeParent != null)
		{
			_m_tParentTrans = _NoticeParent.transform;
		}
	}

	protected override WCGGGUIWndBattleMiniMapNotice _createItem(WCGGGUIMonoBattleMiniMapNotice _template)
	{
		if (_template == null)
		{
			return null;
		}

		WCGGGUIMonoBattleMiniMapNotice t_iconMono = (WCGGGUIMonoBattleMiniMapNotice)Object.Instantiate(_template);
		
		if (null == t_iconMono)
		{
			return null;
		}
		t_iconMono.transform.SetParent(_m_tParentTrans);
		t_iconMono.transform.localPosition = Vector3.zero;
		WCGGGUIWndBattleMiniMapNotice t_wnd = new WCGGGUIWndBattleMiniMapNotice(t_iconMono);
		t_wnd.showWnd();
		// This scales the cloned component itself, whereas _resetItem scales the window's wnd.
		ALUGUICommon.setUIObjScale(t_iconMono, 0.0f);
		t_wnd.animationPlay(false);
		return t_wnd;
	}
	protected override string _warningTxt
	{
		get{ return "WCGBattleMiniMapNoticeCache";}
	}
	protected override void _discardItem(WCGGGUIWndBattleMiniMapNotice _item)
	{
		if (_item != null)
		{
			_item.discard();
		}
	}
	protected override void _onInit(WCGGGUIMonoBattleMiniMapNotice _template)
	{
	}
	protected override void _resetItem(WCGGGUIWndBattleMiniMapNotice _item)
	{
		if(_item != null)
		{
			ALUGUICommon.setUIObjScale(_item.wnd, 0.0f);
			// Stopping the animation together with zeroing the scale returns the item to the same
			// idle state _createItem gives it.
			_item.animationPlay(false);
		}
	}
	protected override void _discard()
	{
	}
}
