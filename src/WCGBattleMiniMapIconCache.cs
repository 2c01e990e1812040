/*
 * Pools minimap icon windows by relation. WCGBattleMiniMapIconCache holds four slots of
 * WCGBattleMiniMapIconRelateCache pools. After construction, init fills slot i with color i and
 * the template's count limits. Slots 0 to 2 serve ally, friend and enemy, and slot 3 serves mid
 * icons. getCache then picks a slot, and discard tears all of them down. Each pool clones the
 * template under one shared parent, tints it with its slot color, and keeps idle icons at scale 0.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;

public class WCGBattleMiniMapIconRelateCache : _AALUnsafeCacheController<WCGGGUIWndBattleMiniMapIcon, WCGGGUIMonoBattleMiniMapIcon>
{
	Transform _m_tParentTrans = null;
	Color _m_cIconColor;

	public WCGBattleMiniMapIconRelateCache(Transform _iconParent, Color _color, int _minCount, int _maxCount) : base(_minCount, _maxCount)
	{
		_m_tParentTrans = _iconParent;
		_m_cIconColor = _color;
	}

	protected override WCGGGUIWndBattleMiniMapIcon _createItem(WCGGGUIMonoBattleMiniMapIcon _template)
	{
		if (null == _template)
		{
			return null;
		}

		WCGGGUIMonoBattleMiniMapIcon t_iconMono = (WCGGGUIMonoBattleMiniMapIcon)Object.Instantiate(_template);
		
		if (null == t_iconMono)
		{
			return null;
		}
		// Parenting and then zeroing localPosition puts every new icon at the parent's origin.
		t_iconMono.transform.SetParent(_m_tParentTrans);
		t_iconMono.transform.localPosition = Vector3.zero;
		WCGGGUIWndBattleMiniMapIcon t_wnd = new WCGGGUIWndBattleMiniMapIcon(t_iconMono);
		t_wnd.showWnd();
		t_wnd.SetMiniMapIconColor(_m_cIconColor);
		// Scale 0 keeps a fresh icon invisible while its window stays shown. _resetItem applies
		// the same scale, so both new and returned icons sit at scale 0.
		ALUGUICommon.setUIObjScale(t_wnd.wnd, 0.0f);
		
		return t_wnd;
	}
	protected override void _discardItem(WCGGGUIWndBattleMiniMapIcon _item)
	{
		if (_item != null)
		{
			_item.discard();
		}
	}
	protected override void _onInit(WCGGGUIMonoBattleMiniMapIcon _template)
	{
	}
	protected override void _resetItem(WCGGGUIWndBattleMiniMapIcon _item)
	{
		if(_item != null)
		{
			ALUGUICommon.setUIObjScale(_item.wnd, 0.0f);
		}
	}
	protected override string _warningTxt
	{
		get{ return "WCGBattleMiniMapIconRelateCache";}
	}
}

public class WCGBattleMiniMapIconCache 
{
	Transform _m_tParentTrans = null;

	WCGBattleMiniMapIconRelateCache[] _m_arrCacheList;

	public WCGBattleMiniMapIconCache(GameObject _iconParent)
	{
		if(null != _iconParent)
		{
			_m_tParentTrans = _iconParent.transform;
		}
		_m_arrCacheList = new WCGBattleMiniMapIconRelateCache[4];
	}

	public void init(WCGGGUIMonoBattleMiniMapIcon _icon, List<Color> _colorList)
	{
		if(null == _icon)
		{
			return;
		}
		// A color list shorter than four leaves the later slots null. For example, two colors
		// build only the ally and friend pools.
		for (int i = 0; i < 4; i++)
		{
			if(i < _colorList.Count)
			{
				// When i is 3 the type stays NONE, so the mid pool takes its limits from the
				// template's NONE entry.
				EWCGRelationType t_useType = EWCGRelationType.NONE;
				if(i == 0)
				{
					t_useType = EWCGRelationType.ALLY;
				}
				else if(i == 1)
				{
					t_useType = EWCGRelationType.FRIEND;
				}
				else if(i == 2)
				{
					t_useType = EWCGRelationType.ENEMY;
				}

				WCGMiniMapIconCacheCount t_iconCache = _icon.getRelateCount(t_useType);
				if(t_iconCache != null)
				{
					// If the template has no counts for this type, this slot is never built.
					_m_arrCacheList[i] = new WCGBattleMiniMapIconRelateCache(_m_tParentTrans, _colorList[i], t_iconCache.min_cache_count, t_iconCache.max_cache_count);
					_m_arrCacheList[i].init(_icon);
				}
			}
		}

	}

	public WCGBattleMiniMapIconRelateCache getCache(EWCGRelationType _groupType, bool _isMid)
	{
		// The _isMid flag takes precedence over _groupType.
		if(_isMid)
		{
			return _m_arrCacheList[3];
		}
		switch(_groupType)
		{
			case EWCGRelationType.ALLY:
				return _m_arrCacheList[0];
			case EWCGRelationType.FRIEND:
				return _m_arrCacheList[1];
			case EWCGRelationType.ENEMY:
				return _m_arrCacheList[2];
			default:
				break;
		}
		// Other relation values, or a slot that init left null, return null.
		return null;
	}

	public void discard()
	{
		for (int i = 0; i < 4; i++)
		{
			if (_m_arrCacheList[i] != null)
			{
				_m_arrCacheList[i].discard();
			}
			// After this, getCache returns null until init runs again.
			_m_arrCacheList[i] = null;
		}
	}
}
