/*
 * Pools minimap remark windows cloned from a template under one parent. Unlike the icon and notice
 * pools, it hides idle items with hideRemark, not by scaling. Shown windows start with their
 * remark hidden, and _resetItem hides it again on return.
 */
using UnityEngine;
using GarvaFen;

public class WCGBattleMiniMapRemarkCache : _AALCacheController<WCGGGUIWndBattleMiniMapRemark, WCGGGUIMonoBattleMiniMapRemark>
{
	Transform _m_tParentTrans = null;

	/// <summary>
	/// With a null parent, clones are parented to nothing, which places them at the scene root.
	/// </summary>
	public WCGBattleMiniMapRemarkCache(GameObject _parent, int _minCount, int _maxCount) : base(_minCount, _maxCount)
	{
		if (_parent != null)
		{
			_m_tParentTrans = _parent.transform;
		}
	}

	protected override WCGGGUIWndBattleMiniMapRemark _createItem(WCGGGUIMonoBattleMiniMapRemark _template)
	{
		if (_template == null)
		{
			return null;
		}

		WCGGGUIMonoBattleMiniMapRemark t_iconMono = (WCGGGUIMonoBattleMiniMapRemark)Object.Instantiate(_template);
		
		if (null == t_iconMono)
		{
			return null;
		}
		t_iconMono.transform.SetParent(_m_tParentTrans);
		t_iconMono.transform.localPosition = Vector3.zero;
		WCGGGUIWndBattleMiniMapRemark t_wnd = new WCGGGUIWndBattleMiniMapRemark(t_iconMono);
		t_wnd.showWnd();
		// The window is shown while its remark part stays hidden, ready for a later caller.
		t_wnd.hideRemark();
		return t_wnd;
	}
	protected override string _warningTxt
	{
		get{ return "WCGBattleMiniMapRemarkCache";}
	}
	protected override void _discardItem(WCGGGUIWndBattleMiniMapRemark _item)
	{
		if (_item != null)
		{
			_item.discard();
		}
	}
	protected override void _onInit(WCGGGUIMonoBattleMiniMapRemark _template)
	{
	}
	protected override void _resetItem(WCGGGUIWndBattleMiniMapRemark _item)
	{
		if(_item != null)
		{
			_item.hideRemark();
		}
	}
	protected override void _discard()
	{
	}
}
