/*
 * Runs the battle-screen bar for the player's own team as a singleton window over a mono view,
 * hosting arms, building, special-building, hero and team-skill grids. When the view finishes
 * loading, _onWndInitDone wraps each grid part that exists, subscribes to the self team's change
 * events and prepares one floating drag item per kind; _onDiscard unsubscribes the same handlers
 * and discards those objects. Team events are routed to the grids that show the affected data, and
 * every set-selection method clears all grids first, so a new selection replaces any other. One
 * drag is tracked at a time through a pair of fields that are set and cleared together, and it is
 * dropped when the application pauses or loses focus.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIWndBattleBar : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleBar>
{
	/// <summary>
	/// Names the two grid groups the bar can switch between; _setViewType uses it to choose which
	/// grids fade out and which are shown afterwards.
	/// </summary>
	public enum EWCGGGUIWndBattleBarViewType
	{
		ARM = 0,
		BUILDING = 1,
	}

	private WCGGUIWndBattleActorGrid _m_wArmsSubWnd;
	private WCGGUIWndBattleBuildingGrid _m_wBuildingSubWnd;
	private WCGGUIWndBattleBuildingGrid _m_wSpecialBuildingSubWnd;
	private WCGGUIWndBattleHeroGrid _m_wHeroSubWnd;
	private List<WCGGGUIWndTeamSkillGrid> _m_lTeamSkillSubWndList;
	private WCGGGUIWndTeamSkillGrid _m_wLastSelectTeamSkillWnd;
	/// <summary>
	/// Starts as BUILDING, and _onHideWnd puts it back to BUILDING, so each showing of the window
	/// begins from the building view.
	/// </summary>
	private WCGGGUIWndBattleBar.EWCGGGUIWndBattleBarViewType _m_eViewType = WCGGGUIWndBattleBar.EWCGGGUIWndBattleBarViewType.BUILDING;
	/// <summary>
	/// The self team taken from the battle stage in _onWndInitDone; _onDiscard dereferences it to
	/// remove the same nine handlers added there.
	/// </summary>
	private WCGBattleTeam _m_sTeam;
	/// <summary>
	/// Scratch holder reused by the loop in refreshViewWithWndType; after the loop it still points
	/// at the last entry it visited.
	/// </summary>
	private WCGBattleWndViewTypeGOInfo _m_dTempViewTypeGoInfo;
	private WCGGGUIWndBattleGridActorDragItem _m_wActorDragMoveItem;
	private WCGGGUIWndBattleGridBuildingDragItem _m_wBuildingDragItem;
	private WCGGGUIWndBattleGridHeroDragItem _m_wHeroDragItem;
	private WCGGGUIWndBattleTeamSkillDragItem _m_wTeamSkillDragItem;
	/// <summary>
	/// The grid item currently being dragged; it is non-null exactly while _m_iCurDragMoveItem
	/// holds the floating item chosen for it, and the drag methods set and clear both together.
	/// </summary>
	private _IBattleGridDragItem _m_iCurDragItem;
	private _IBattleGridDragItemMove _m_iCurDragMoveItem;
	/// <summary>
	/// Created eagerly; the instance getter also recreates it if the field has become null.
	/// </summary>
	private static WCGGGUIWndBattleBar _g_instance = new WCGGGUIWndBattleBar();

	protected WCGGGUIWndBattleBar()
		: base(GarvaFen.EALUIWndLayer.NORMAL)
	{
	}

	public static WCGGGUIWndBattleBar instance
	{
		get
		{
			if (_g_instance == null)
			{
				_g_instance = new WCGGGUIWndBattleBar();
			}
			return _g_instance;
		}
	}

	public WCGGUIWndBattleActorGrid ArmsSubWnd
	{
		get
		{
			return _m_wArmsSubWnd;
		}
	}

	public WCGGUIWndBattleBuildingGrid BuildingSubWnd
	{
		get
		{
			return _m_wBuildingSubWnd;
		}
	}

	public WCGGUIWndBattleBuildingGrid SpecialSubWnd
	{
		get
		{
			return _m_wSpecialBuildingSubWnd;
		}
	}

	public WCGGUIWndBattleHeroGrid HeroSubWnd
	{
		get
		{
			return _m_wHeroSubWnd;
		}
	}

	public List<WCGGGUIWndTeamSkillGrid> SkillSubWndList
	{
		get
		{
			return _m_lTeamSkillSubWndList;
		}
	}

	public WCGGGUIWndBattleBar.EWCGGGUIWndBattleBarViewType ViewType
	{
		get
		{
			return _m_eViewType;
		}
	}

	public WCGGGUIWndTeamSkillGrid LastSelectTeamSkillGrid
	{
		get
		{
			return _m_wLastSelectTeamSkillWnd;
		}
	}

	public _IBattleGridDragItemMove dragItemMove
	{
		get
		{
			return _m_iCurDragMoveItem;
		}
	}

	protected override string _monoAssetPath
	{
		get
		{
			return WCGGGUIMonoBattleBar.assetPath;
		}
	}

	protected override string _monoObjName
	{
		get
		{
			return WCGGGUIMonoBattleBar.objName;
		}
	}

	protected override GarvaFen.ALResourceCore _resourceCore
	{
		get
		{
			return WCGGameResCore.instance;
		}
	}

	protected override void _onShowWnd()
	{
		// Pause and focus-loss handlers are attached only while the window is shown and removed in
		// _onHideWnd, so a hidden bar never reacts to them.
		WCGSingleton<WCGGame>.instance.mainCamera.onApplicationFocus += _onApplicationFocus;
		WCGSingleton<WCGGame>.instance.mainCamera.onApplicationPause += _onApplicationPause;
		_refreshWndView();
	}

	protected override void _onHideWnd()
	{
		WCGSingleton<WCGGame>.instance.mainCamera.onApplicationFocus -= _onApplicationFocus;
		WCGSingleton<WCGGame>.instance.mainCamera.onApplicationPause -= _onApplicationPause;
		// Resets the view so the next show begins on buildings, matching the field's initial
		// value.
		_m_eViewType = WCGGGUIWndBattleBar.EWCGGGUIWndBattleBarViewType.BUILDING;
	}

	/// <summary>
	/// Resets the four unit grids and the four drag items when each exists.
	/// </summary>
	protected override void _onReset()
	{
		if (_m_wArmsSubWnd != null)
		{
			_m_wArmsSubWnd.resetWnd();
		}
		if (_m_wBuildingSubWnd != null)
		{
			_m_wBuildingSubWnd.resetWnd();
		}
		if (_m_wSpecialBuildingSubWnd != null)
		{
			_m_wSpecialBuildingSubWnd.resetWnd();
		}
		if (_m_wHeroSubWnd != null)
		{
			_m_wHeroSubWnd.resetWnd();
		}
		if (_m_wTeamSkillDragItem != null)
		{
			_m_wTeamSkillDragItem.resetWnd();
		}
		if (_m_wActorDragMoveItem != null)
		{
			_m_wActorDragMoveItem.resetWnd();
		}
		if (_m_wBuildingDragItem != null)
		{
			_m_wBuildingDragItem.resetWnd();
		}
		if (_m_wHeroDragItem != null)
		{
			_m_wHeroDragItem.resetWnd();
		}
	}

	protected override void _onDiscard()
	{
		// These nine removals mirror the nine additions in _onWndInitDone; a handler added there
		// and not removed here would keep this window reachable from the team.
		_m_sTeam._m_dActorListChg -= _onRefreshBattleUnit;
		_m_sTeam.propertyChgDelegate -= _onTeamPropertyChg;
		_m_sTeam.heroMgr.onHeroStateChg -= _onHeroStateChange;
		_m_sTeam.onPopulationCountChg -= _onPopulationCountChange;
		_m_sTeam.CardMgr.onPreBuildPopulationCountChg -= _onPreBuildPopulationCountChange;
		_m_sTeam.BattleMgr.onAutoResurrectChg -= _onAutoResurrectChg;
		_m_sTeam.CardMgr.onCardSelectReplace -= __onCardSelectReplace;
		_m_sTeam.CardMgr.onAddNewActorToTeam -= _onAddNewActorToTeam;
		_m_sTeam.heroMgr.onHeroAddChg -= _onAddNewHeroToTeam;
		if (_m_wArmsSubWnd != null)
		{
			_m_wArmsSubWnd.discard();
		}
		_m_wArmsSubWnd = null;
		if (_m_wBuildingSubWnd != null)
		{
			_m_wBuildingSubWnd.discard();
		}
		_m_wBuildingSubWnd = null;
		if (_m_wSpecialBuildingSubWnd != null)
		{
			_m_wSpecialBuildingSubWnd.discard();
		}
		_m_wSpecialBuildingSubWnd = null;
		if (_m_wHeroSubWnd != null)
		{
			_m_wHeroSubWnd.discard();
		}
		_m_wHeroSubWnd = null;
		if (_m_wTeamSkillDragItem != null)
		{
			_m_wTeamSkillDragItem.discard();
		}
		_m_wTeamSkillDragItem = null;
		// Each skill grid is discarded and the list is emptied but kept, so later loops over it
		// see zero entries instead of null.
		if (_m_lTeamSkillSubWndList != null)
		{
			for (int i = 0; i < _m_lTeamSkillSubWndList.Count; i++)
			{
				if (_m_lTeamSkillSubWndList[i] != null)
				{
					_m_lTeamSkillSubWndList[i].discard();
				}
			}
			_m_lTeamSkillSubWndList.Clear();
		}
		if (_m_wActorDragMoveItem != null)
		{
			_m_wActorDragMoveItem.discard();
		}
		_m_wActorDragMoveItem = null;
		if (_m_wBuildingDragItem != null)
		{
			_m_wBuildingDragItem.discard();
		}
		_m_wBuildingDragItem = null;
		if (_m_wHeroDragItem != null)
		{
			_m_wHeroDragItem.discard();
		}
		_m_wHeroDragItem = null;
	}

	protected override void _onWndInitDone()
	{
		// With no mono view nothing is built and no team events are subscribed.
		if (wnd == null)
		{
			return;
		}
		if (wnd.monoArmsGrid != null)
		{
			_m_wArmsSubWnd = new WCGGUIWndBattleActorGrid(wnd.monoArmsGrid);
		}
		if (wnd.monoBuildingGrid != null)
		{
			_m_wBuildingSubWnd = new WCGGUIWndBattleBuildingGrid(wnd.monoBuildingGrid);
		}
		if (wnd.monoSpecialBuildingGrid != null)
		{
			_m_wSpecialBuildingSubWnd = new WCGGUIWndBattleBuildingGrid(wnd.monoSpecialBuildingGrid);
		}
		if (wnd.monoHeroGrid != null)
		{
			_m_wHeroSubWnd = new WCGGUIWndBattleHeroGrid(wnd.monoHeroGrid);
		}
		// One skill grid wrapper is made per mono entry, in the same order, so index i of the list
		// matches index i of monoSkillGridByType.
		if (wnd.monoSkillGridByType != null)
		{
			_m_lTeamSkillSubWndList = new List<WCGGGUIWndTeamSkillGrid>();
			for (int i = 0; i < wnd.monoSkillGridByType.Count; i++)
			{
				WCGGGUIWndTeamSkillGrid item = new WCGGGUIWndTeamSkillGrid(wnd.monoSkillGridByType[i]);
				_m_lTeamSkillSubWndList.Add(item);
			}
		}
		// Subscriptions happen after the grids are built, so any handler that runs afterwards
		// finds the wrappers in place.
		_m_sTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
		_m_sTeam._m_dActorListChg += _onRefreshBattleUnit;
		_m_sTeam.propertyChgDelegate += _onTeamPropertyChg;
		_m_sTeam.heroMgr.onHeroStateChg += _onHeroStateChange;
		_m_sTeam.onPopulationCountChg += _onPopulationCountChange;
		_m_sTeam.CardMgr.onPreBuildPopulationCountChg += _onPreBuildPopulationCountChange;
		_m_sTeam.BattleMgr.onAutoResurrectChg += _onAutoResurrectChg;
		_m_sTeam.CardMgr.onCardSelectReplace += __onCardSelectReplace;
		_m_sTeam.CardMgr.onAddNewActorToTeam += _onAddNewActorToTeam;
		_m_sTeam.heroMgr.onHeroAddChg += _onAddNewHeroToTeam;
		if (wnd.monoActorDragItem != null)
		{
			_m_wActorDragMoveItem = new WCGGGUIWndBattleGridActorDragItem(wnd.monoActorDragItem);
			// Each floating drag item is reset as soon as it is built, before any drag can select
			// it.
			_m_wActorDragMoveItem.reset();
		}
		if (wnd.monoBuildingDragItem != null)
		{
			_m_wBuildingDragItem = new WCGGGUIWndBattleGridBuildingDragItem(wnd.monoBuildingDragItem);
			_m_wBuildingDragItem.reset();
		}
		if (wnd.monoHeroDragItem != null)
		{
			_m_wHeroDragItem = new WCGGGUIWndBattleGridHeroDragItem(wnd.monoHeroDragItem);
			_m_wHeroDragItem.reset();
		}
		if (wnd.teamskillDragItem != null)
		{
			_m_wTeamSkillDragItem = new WCGGGUIWndBattleTeamSkillDragItem(wnd.teamskillDragItem);
			_m_wTeamSkillDragItem.reset();
		}
	}

	/// <summary>
	/// Reloads data into every grid without checking whether the window is shown, unlike
	/// refreshWnd; hero data comes from initHeroList instead of initData.
	/// </summary>
	public void refreshAllItem()
	{
		if (_m_wArmsSubWnd != null)
		{
			_m_wArmsSubWnd.initData();
		}
		if (_m_wBuildingSubWnd != null)
		{
			_m_wBuildingSubWnd.initData();
		}
		if (_m_wSpecialBuildingSubWnd != null)
		{
			_m_wSpecialBuildingSubWnd.initData();
		}
		if (_m_wHeroSubWnd != null)
		{
			_m_wHeroSubWnd.initHeroList();
		}
		if (_m_lTeamSkillSubWndList != null)
		{
			for (int i = 0; i < _m_lTeamSkillSubWndList.Count; i++)
			{
				if (_m_lTeamSkillSubWndList[i] != null)
				{
					_m_lTeamSkillSubWndList[i].initData();
				}
			}
		}
	}

	public void refreshWnd()
	{
		// Progress refreshes are skipped while the view is missing or hidden.
		if (wnd == null || !isShow)
		{
			return;
		}
		if (_m_wArmsSubWnd != null)
		{
			_m_wArmsSubWnd.refreshBattleUnitProgress();
		}
		if (_m_wBuildingSubWnd != null)
		{
			_m_wBuildingSubWnd.refreshBattleUnitProgress();
		}
		if (_m_wSpecialBuildingSubWnd != null)
		{
			_m_wSpecialBuildingSubWnd.refreshBattleUnitProgress();
		}
		if (_m_wHeroSubWnd != null)
		{
			_m_wHeroSubWnd.refreshHeroProgress();
		}
		// Also refreshes the floating item of a drag in progress, if any.
		if (_m_iCurDragMoveItem != null)
		{
			_m_iCurDragMoveItem.refresh();
		}
		if (_m_lTeamSkillSubWndList != null)
		{
			for (int i = 0; i < _m_lTeamSkillSubWndList.Count; i++)
			{
				if (_m_lTeamSkillSubWndList[i] != null)
				{
					_m_lTeamSkillSubWndList[i].refreshSkillProgress();
				}
			}
		}
	}

	public void setSelectActor(WCGGGUIWndBattleGridActorItem _item)
	{
		// Clearing every grid first keeps an older building, hero or skill selection from staying
		// lit next to the new actor.
		_diselectAll();
		if (_m_wArmsSubWnd != null)
		{
			_m_wArmsSubWnd.setSelectItem(_item, false);
		}
	}

	public void disSelectActor(WCGGGUIWndBattleGridActorItem _item)
	{
		// The grid is cleared only when the given item is the one it last selected; passing
		// another item leaves the current selection alone.
		if (_m_wArmsSubWnd != null && !(_item != _m_wArmsSubWnd.lastItem))
		{
			if (_m_wArmsSubWnd != null)
			{
				_m_wArmsSubWnd.deselectItem();
			}
		}
	}

	/// <summary>
	/// Looks up the grid item by the actor ref's id and routes through the item overload; nothing
	/// happens when the grid, ref or item is missing.
	/// </summary>
	public void disSelectActor(WCGActorRefObj _actorRef)
	{
		if (!(_m_wArmsSubWnd == null) && _actorRef != null)
		{
			WCGGGUIWndBattleGridActorItem itemWithActorRef = _m_wArmsSubWnd.getItemWithActorRef(_actorRef.id);
			if (!(itemWithActorRef == null))
			{
				disSelectActor(itemWithActorRef);
			}
		}
	}

	/// <summary>
	/// Tries the regular building grid first and, if it rejects the item, the special grid; the
	/// special grid is consulted only when the regular grid exists, and false is returned when
	/// neither accepts it.
	/// </summary>
	public bool setSelectBuilding(WCGGGUIWndBattleGridBuildingItem _item)
	{
		_diselectAll();
		if (_m_wBuildingSubWnd != null)
		{
			if (_m_wBuildingSubWnd.setSelectItem(_item, false))
			{
				return true;
			}
			if (_m_wSpecialBuildingSubWnd != null)
			{
				return _m_wSpecialBuildingSubWnd.setSelectItem(_item, false);
			}
		}
		return false;
	}

	/// <summary>
	/// BUILDING ids are searched in the regular grid, then in the special grid; HEROBUILDING ids go
	/// to the hero grid; any other operation type only clears the selection.
	/// </summary>
	public void setSelectBuilding(long _id, EWCGOperationType _m_eOperationType)
	{
		_diselectAll();
		if (_m_eOperationType == EWCGOperationType.BUILDING)
		{
			WCGGGUIWndBattleGridBuildingItem itemWithID = (_m_wBuildingSubWnd != null) ? _m_wBuildingSubWnd.getItemWithID(_id) : null;
			if (_m_wBuildingSubWnd != null && itemWithID != null)
			{
				_m_wBuildingSubWnd.setSelectItem(itemWithID, false);
			}
			else if (_m_wSpecialBuildingSubWnd != null)
			{
				itemWithID = _m_wSpecialBuildingSubWnd.getItemWithID(_id);
				if (itemWithID != null)
				{
					_m_wSpecialBuildingSubWnd.setSelectItem(itemWithID, false);
				}
			}
		}
		else if (_m_eOperationType == EWCGOperationType.HEROBUILDING && _m_wHeroSubWnd != null)
		{
			_m_wHeroSubWnd.setSelectItem(_m_wHeroSubWnd.getItemWithID(_id), false);
		}
	}

	public void disSelectBuilding(WCGGGUIWndBattleGridBuildingItem _item)
	{
		// Each building grid is checked on its own, so whichever of the two last selected the item
		// is cleared.
		if (_m_wBuildingSubWnd != null && _item == _m_wBuildingSubWnd.lastItem && _m_wBuildingSubWnd != null)
		{
			_m_wBuildingSubWnd.deselectItem();
		}
		if (_m_wSpecialBuildingSubWnd != null && _item == _m_wSpecialBuildingSubWnd.lastItem)
		{
			if (_m_wSpecialBuildingSubWnd != null)
			{
				_m_wSpecialBuildingSubWnd.deselectItem();
			}
		}
	}

	/// <summary>
	/// Passes getItemWithID's result straight to setSelectItem, even when the id matches no item.
	/// </summary>
	public void setSelectHero(long id)
	{
		_diselectAll();
		if (_m_wHeroSubWnd != null)
		{
			_m_wHeroSubWnd.setSelectItem(_m_wHeroSubWnd.getItemWithID(id), false);
		}
	}

	public void setSelectHero(WCGGGUIWndBattleGridHeroItem _item)
	{
		_diselectAll();
		if (_m_wHeroSubWnd != null)
		{
			_m_wHeroSubWnd.setSelectItem(_item, false);
		}
	}

	public void disSelectHero(WCGGGUIWndBattleGridHeroItem _item)
	{
		if (_m_wHeroSubWnd != null && !(_item != _m_wHeroSubWnd.lastItem))
		{
			if (_m_wHeroSubWnd != null)
			{
				_m_wHeroSubWnd.deselectItem();
			}
		}
	}

	/// <summary>
	/// A null skill clears every selection; otherwise the first grid whose SignType matches the
	/// skill's sign type selects that skill's item, and other grids are not checked.
	/// </summary>
	public void setSelectSkill(TeamSkillObj _teamSkillObj)
	{
		if (_teamSkillObj == null)
		{
			_diselectAll();
			return;
		}
		if (_m_lTeamSkillSubWndList == null)
		{
			return;
		}
		for (int i = 0; i < _m_lTeamSkillSubWndList.Count; i++)
		{
			WCGGGUIWndTeamSkillGrid skillGrid = _m_lTeamSkillSubWndList[i];
			if (skillGrid != null && skillGrid.SignType == _teamSkillObj.SignTpye)
			{
				_setSelectSkill(skillGrid, skillGrid.getTeamSKillWnd(_teamSkillObj), false);
				break;
			}
		}
	}

	/// <summary>
	/// A null item clears every selection; otherwise the first grid reporting the item as its own
	/// handles it, with the drag flag passed through.
	/// </summary>
	public void setSelectSkill(WCGGGUIWndTeamSkillGridItem _item, bool _isDragSelect = false)
	{
		if (_item == null)
		{
			_diselectAll();
			return;
		}
		if (_m_lTeamSkillSubWndList == null)
		{
			return;
		}
		for (int i = 0; i < _m_lTeamSkillSubWndList.Count; i++)
		{
			WCGGGUIWndTeamSkillGrid skillGrid = _m_lTeamSkillSubWndList[i];
			if (skillGrid != null && skillGrid.isItemInGrid(_item))
			{
				_setSelectSkill(skillGrid, _item, _isDragSelect);
				break;
			}
		}
	}

	protected void _setSelectSkill(WCGGGUIWndTeamSkillGrid _grid, WCGGGUIWndTeamSkillGridItem _newItem, bool _isDragSelect = false)
	{
		// The previous item is read before _diselectAll runs, so the comparison uses the selection
		// as it was.
		WCGGGUIWndTeamSkillGridItem lastItem = null;
		if (_m_wLastSelectTeamSkillWnd != null)
		{
			lastItem = _m_wLastSelectTeamSkillWnd.lastItem;
		}
		_diselectAll();
		// Acts as a toggle: picking the item that was already selected leaves everything
		// deselected, while picking a different item selects it and records its grid. For example,
		// tapping skill X twice selects X and then clears it.
		if (lastItem != _newItem && _newItem != null)
		{
			_m_wLastSelectTeamSkillWnd = _grid;
			_m_wLastSelectTeamSkillWnd.setSelectItem(_newItem, _isDragSelect);
		}
	}

	public void disSelectSkill(WCGGGUIWndTeamSkillGridItem _item)
	{
		// Returns without change when another skill item is currently selected; when that grid has
		// no current item, or the item matches, the grid is deselected.
		if (_m_wLastSelectTeamSkillWnd != null && _m_wLastSelectTeamSkillWnd.lastItem != null && _item != _m_wLastSelectTeamSkillWnd.lastItem)
		{
			return;
		}
		if (_m_wLastSelectTeamSkillWnd != null)
		{
			_m_wLastSelectTeamSkillWnd.deselectItem();
		}
	}

	/// <summary>
	/// Clears the selection in every grid but leaves _m_wLastSelectTeamSkillWnd pointing at its
	/// grid.
	/// </summary>
	protected void _diselectAll()
	{
		if (_m_wArmsSubWnd != null)
		{
			_m_wArmsSubWnd.deselectItem();
		}
		if (_m_lTeamSkillSubWndList != null)
		{
			for (int i = 0; i < _m_lTeamSkillSubWndList.Count; i++)
			{
				if (_m_lTeamSkillSubWndList[i] != null)
				{
					_m_lTeamSkillSubWndList[i].deselectItem();
				}
			}
		}
		if (_m_wBuildingSubWnd != null)
		{
			_m_wBuildingSubWnd.deselectItem();
		}
		if (_m_wHeroSubWnd != null)
		{
			_m_wHeroSubWnd.deselectItem();
		}
		if (_m_wSpecialBuildingSubWnd != null)
		{
			_m_wSpecialBuildingSubWnd.deselectItem();
		}
	}

	/// <summary>
	/// Only the arms grid is told about the auto-resurrect switch.
	/// </summary>
	protected void _onAutoResurrectChg(bool _isOpen)
	{
		if (_m_wArmsSubWnd != null)
		{
			_m_wArmsSubWnd.onAutoResurrectChg(_isOpen);
		}
	}

	protected void _onRefreshBattleUnit(WCGActorLogic _actor, EWCGActorChgType _type)
	{
		// Hero actors refresh only the hero list; all other actors, and heroes when there is no
		// hero grid, go to the arms and both building grids, and the hero list is refreshed as
		// well.
		if (_actor.ActorRef.actor_type == EWCGActorType.HERO && _m_wHeroSubWnd != null)
		{
			_m_wHeroSubWnd.refreshHeroList();
		}
		else
		{
			if (_m_wArmsSubWnd != null)
			{
				_m_wArmsSubWnd.onRefreshBattleUnit(_actor, _type);
			}
			if (_m_wBuildingSubWnd != null)
			{
				_m_wBuildingSubWnd.onRefreshBattleUnit(_actor, _type);
			}
			if (_m_wHeroSubWnd != null)
			{
				_m_wHeroSubWnd.refreshHeroList();
			}
			if (_m_wSpecialBuildingSubWnd != null)
			{
				_m_wSpecialBuildingSubWnd.onRefreshBattleUnit(_actor, _type);
			}
		}
	}

	protected void _onHeroStateChange(EWCGHeroState _preHeroState, WCGActorHeroMgr.WCGActorHeroInfo _heroInfo)
	{
		if (_m_wHeroSubWnd != null)
		{
			_m_wHeroSubWnd.refreshHeroList();
			_m_wHeroSubWnd.onHeroStateChg(_preHeroState, _heroInfo);
		}
	}

	protected void _onTeamPropertyChg(EWCGTeamPropertyType _propertyType, long _value)
	{
		// Only a change of the hero count refreshes the hero list; other team properties are
		// ignored here.
		if (_propertyType == EWCGTeamPropertyType.HERO_NUM && _m_wHeroSubWnd != null)
		{
			_m_wHeroSubWnd.refreshHeroList();
		}
	}

	/// <summary>
	/// A change in current or maximum population makes the arms and hero grids refresh their cost
	/// display; the counts themselves are not passed on.
	/// </summary>
	private void _onPopulationCountChange(long _curPopulationCount, long _maxPopulationCount)
	{
		if (_m_wArmsSubWnd != null)
		{
			_m_wArmsSubWnd.onRefreshHumanCost();
		}
		if (_m_wHeroSubWnd != null)
		{
			_m_wHeroSubWnd.onRefreshHumanCost();
		}
	}

	/// <summary>
	/// Reacts to the pre-build population the same way as _onPopulationCountChange.
	/// </summary>
	private void _onPreBuildPopulationCountChange(long _preBuildPopulation)
	{
		if (_m_wArmsSubWnd != null)
		{
			_m_wArmsSubWnd.onRefreshHumanCost();
		}
		if (_m_wHeroSubWnd != null)
		{
			_m_wHeroSubWnd.onRefreshHumanCost();
		}
	}

	public void onConfirmBuilding(WCGActorRefObj _buildingRef, WCGActorLevel _buildingLevel)
	{
	}

	/// <summary>
	/// Runs on every show; the hero grid and skill grids are not part of this refresh.
	/// </summary>
	protected void _refreshWndView()
	{
		if (_m_wArmsSubWnd != null)
		{
			_m_wArmsSubWnd.checkAndShowData();
		}
		if (_m_wBuildingSubWnd != null)
		{
			_m_wBuildingSubWnd.checkAndShowData();
		}
		if (_m_wSpecialBuildingSubWnd != null)
		{
			_m_wSpecialBuildingSubWnd.checkAndShowData();
		}
	}

	protected void _setViewType(WCGGGUIWndBattleBar.EWCGGGUIWndBattleBarViewType _viewType)
	{
		// Asking for the current view type does nothing.
		if (_m_eViewType != _viewType)
		{
			// The callback shows the incoming grids once the outgoing ones have disappeared.
			// Delegate combining skips a null side, so with only the special grid present the
			// callback is just its checkAndShowData, and with neither present it stays null.
			Action action = null;
			if (_viewType == WCGGGUIWndBattleBar.EWCGGGUIWndBattleBarViewType.BUILDING)
			{
				action = (_m_wBuildingSubWnd != null) ? new Action(_m_wBuildingSubWnd.checkAndShowData) : null;
				// Both building grids' checkAndShowData run as the callback.
				action += (_m_wSpecialBuildingSubWnd != null) ? new Action(_m_wSpecialBuildingSubWnd.checkAndShowData) : null;
			}
			else
			{
				action = (_m_wArmsSubWnd != null) ? new Action(_m_wArmsSubWnd.checkAndShowData) : null;
			}
			// Switches on the view being left; leaving BUILDING goes through the default branch.
			switch (_m_eViewType)
			{
			case WCGGGUIWndBattleBar.EWCGGGUIWndBattleBarViewType.ARM:
				if (_m_wArmsSubWnd != null)
				{
					_m_wArmsSubWnd.disappearAllItem(action);
				}
				else
				{
					// With no arms grid to animate, the incoming grids are shown immediately.
					action?.Invoke();
				}
				break;
			default:
				// With neither building grid present there is nothing to fade out, so the callback
				// is run directly.
				if (_m_wSpecialBuildingSubWnd == null && _m_wBuildingSubWnd == null)
				{
					action?.Invoke();
					break;
				}
				// Each building grid that exists gets the same callback for its disappear
				// animation.
				if (_m_wBuildingSubWnd != null)
				{
					_m_wBuildingSubWnd.disappearAllItem(action);
				}
				if (_m_wSpecialBuildingSubWnd != null)
				{
					_m_wSpecialBuildingSubWnd.disappearAllItem(action);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Replaces the card behind the building currently selected in the regular building grid;
	/// nothing happens without a target card or a selection.
	/// </summary>
	public void replaceBuilding(WCGActorRefObj _toCardRef, int _toCardLevel)
	{
		if (_toCardRef == null || _m_wBuildingSubWnd == null || _m_wBuildingSubWnd.lastItem == null)
		{
			return;
		}
		WCGActorRefObj fromCardRef = null;
		int fromCardLevel = 1;
		// A produce building uses the ref of the actor it produces as the source card; other
		// buildings use their own ref. The level comes from the grid item in both cases.
		if (_m_wBuildingSubWnd.lastItem.IsProduceBuilding)
		{
			fromCardRef = _m_wBuildingSubWnd.lastItem.ProduceActorRefObj;
			fromCardLevel = _m_wBuildingSubWnd.lastItem.level;
		}
		else
		{
			fromCardRef = _m_wBuildingSubWnd.lastItem.ActorRefObj;
			fromCardLevel = _m_wBuildingSubWnd.lastItem.level;
		}
		// The exchange is queued only when both cards share a race; otherwise nothing is queued
		// and the replace scene stays open.
		if (fromCardRef.raceId == _toCardRef.raceId)
		{
			WCGSingleton<WCGPlayerOperationMgr>.instance.AddOperation(new ExchangeCardPlayerOp(_m_sTeam, fromCardRef, fromCardLevel, _toCardRef, _toCardLevel));
			// After queuing, the stage is returned to its normal operation state and the replace
			// scene is closed.
			_AWCGGStageBattle.instance.SetOperationState(new NormalStageOp());
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBuildingReplace>.instance.quitScene();
		}
	}

	/// <summary>
	/// A card replacement makes the regular building grid re-check its data; the card details are
	/// not used here.
	/// </summary>
	private void __onCardSelectReplace(WCGActorRefObj _fromCardRef, int _fromCardLevel, WCGActorRefObj _toCardRef, int _toCardLevel)
	{
		if (_m_wBuildingSubWnd != null)
		{
			_m_wBuildingSubWnd.checkData();
		}
	}

	private void _onAddNewHeroToTeam(WCGActorHeroMgr.WCGActorHeroInfo _heroInfo)
	{
		// The hero list rebuild is wrapped in a mono task and queued instead of being run inside
		// the hero-add event.
		GarvaFen.ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(new Action(_m_wHeroSubWnd.refreshAllHeroList)));
	}

	/// <summary>
	/// Adding an actor to the team makes the regular building grid re-check its data.
	/// </summary>
	private void _onAddNewActorToTeam(WCGActorRefObj _actorRef, int _actorLevel)
	{
		if (_m_wBuildingSubWnd != null)
		{
			_m_wBuildingSubWnd.checkData();
		}
	}

	/// <summary>
	/// Searches arms, building, special and hero grids in that order and returns the first grid's
	/// rect; when none match, the rect is zeroed and false is returned.
	/// </summary>
	public bool getUIRectWithActorID(long _id, out Rect _rect)
	{
		if (_m_wArmsSubWnd != null && _m_wArmsSubWnd.getUIRectWithActorID(_id, out _rect))
		{
			return true;
		}
		if (_m_wBuildingSubWnd != null && _m_wBuildingSubWnd.getUIRectWithActorID(_id, out _rect))
		{
			return true;
		}
		if (_m_wSpecialBuildingSubWnd != null && _m_wSpecialBuildingSubWnd.getUIRectWithActorID(_id, out _rect))
		{
			return true;
		}
		if (_m_wHeroSubWnd != null && _m_wHeroSubWnd.getUIRectWithActorID(_id, out _rect))
		{
			return true;
		}
		_rect = new Rect();
		return false;
	}

	/// <summary>
	/// Same search order and miss result as getUIRectWithActorID, matched by unit type instead of
	/// id.
	/// </summary>
	public bool getUIRectWithActorType(EWCGActorUnitType _actorUnitType, out Rect _rect)
	{
		if (_m_wArmsSubWnd != null && _m_wArmsSubWnd.getUIRectWithActorType(_actorUnitType, out _rect))
		{
			return true;
		}
		if (_m_wBuildingSubWnd != null && _m_wBuildingSubWnd.getUIRectWithActorType(_actorUnitType, out _rect))
		{
			return true;
		}
		if (_m_wSpecialBuildingSubWnd != null && _m_wSpecialBuildingSubWnd.getUIRectWithActorType(_actorUnitType, out _rect))
		{
			return true;
		}
		if (_m_wHeroSubWnd != null && _m_wHeroSubWnd.getUIRectWithActorType(_actorUnitType, out _rect))
		{
			return true;
		}
		_rect = new Rect();
		return false;
	}

	public void refreshViewWithWndType()
	{
		if (base.wnd == null || base.wnd.viewTypeGoInfoList == null)
		{
			return;
		}
		// When the card window is disabled the whole bar is scaled to zero and the method stops,
		// leaving the sub-grids' visibility as it was.
		bool isCardEnable = _AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.CARD);
		GarvaFen.ALUGUICommon.setUIObjScale(base.wnd, isCardEnable ? 1f : 0f);
		if (!isCardEnable)
		{
			return;
		}
		// Each configured object group is enabled or disabled by asking the battle manager about
		// that group's own window type.
		for (int i = 0; i < base.wnd.viewTypeGoInfoList.Count; i++)
		{
			_m_dTempViewTypeGoInfo = base.wnd.viewTypeGoInfoList[i];
			if (_m_dTempViewTypeGoInfo != null && _m_dTempViewTypeGoInfo.GoList != null)
			{
				GarvaFen.ALUGUICommon.setGameObjEnable(_m_dTempViewTypeGoInfo.GoList, _AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(_m_dTempViewTypeGoInfo.type));
			}
		}
		// Each grid is told whether its own window type is enabled: arms, building, hero, player
		// skill and special each use a separate type.
		if (_m_wArmsSubWnd != null)
		{
			_m_wArmsSubWnd.refreshViewWithWndType(_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.ARM_GRID));
		}
		if (_m_wBuildingSubWnd != null)
		{
			_m_wBuildingSubWnd.refreshViewWithWndType(_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.BUILDING_GRID));
		}
		if (_m_wHeroSubWnd != null)
		{
			_m_wHeroSubWnd.refreshViewWithWndType(_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.HERO_BAR));
		}
		if (_m_lTeamSkillSubWndList != null)
		{
			for (int j = 0; j < _m_lTeamSkillSubWndList.Count; j++)
			{
				if (_m_lTeamSkillSubWndList[j] != null)
				{
					_m_lTeamSkillSubWndList[j].refreshViewWithWndType(_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.PLAYER_SKILL));
				}
			}
		}
		if (_m_wSpecialBuildingSubWnd != null)
		{
			_m_wSpecialBuildingSubWnd.refreshViewWithWndType(_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.SPECIAL_GRID));
		}
	}

	/// <summary>
	/// Returns the first grid whose SignType matches, or null when none matches or the list does
	/// not exist.
	/// </summary>
	public WCGGGUIWndTeamSkillGrid getTeamSkillGridByType(EWCGTeamSkillSignType _signType)
	{
		if (_m_lTeamSkillSubWndList != null)
		{
			for (int i = 0; i < _m_lTeamSkillSubWndList.Count; i++)
			{
				WCGGGUIWndTeamSkillGrid skillGrid = _m_lTeamSkillSubWndList[i];
				if (skillGrid != null && skillGrid.SignType == _signType)
				{
					return skillGrid;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// This and the three methods after it find the grid for the skill's sign type and forward the
	/// drag event to it; with no matching grid the event is dropped.
	/// </summary>
	public void onDragTeamSkill(TeamSkillObj _teamSkillObj, Vector2 _vec)
	{
		WCGGGUIWndTeamSkillGrid teamSkillGridByType = getTeamSkillGridByType(_teamSkillObj.SignTpye);
		if (!(teamSkillGridByType == null))
		{
			teamSkillGridByType.onDragItem(_teamSkillObj, _vec);
		}
	}

	public void onBeginDragTeamSkillItem(TeamSkillObj _teamSkillObj, Vector2 _vec)
	{
		WCGGGUIWndTeamSkillGrid teamSkillGridByType = getTeamSkillGridByType(_teamSkillObj.SignTpye);
		if (!(teamSkillGridByType == null))
		{
			teamSkillGridByType.onBeginDragItem(_teamSkillObj, _vec);
		}
	}

	public void teamSKilldragEnd(TeamSkillObj _teamSkillObj, Vector2 _vec)
	{
		WCGGGUIWndTeamSkillGrid teamSkillGridByType = getTeamSkillGridByType(_teamSkillObj.SignTpye);
		if (!(teamSkillGridByType == null))
		{
			teamSkillGridByType.dragEnd(_teamSkillObj, _vec);
		}
	}

	public void teamSkilldragFail(TeamSkillObj _teamSkillObj, Vector2 _vec)
	{
		WCGGGUIWndTeamSkillGrid teamSkillGridByType = getTeamSkillGridByType(_teamSkillObj.SignTpye);
		if (!(teamSkillGridByType == null))
		{
			teamSkillGridByType.dragFail(_teamSkillObj, _vec);
		}
	}

	/// <summary>
	/// Adds the handler to every existing skill grid's drag-end event; remove it with
	/// disCombinDragSkillEnd and the same delegate so each grid drops it.
	/// </summary>
	public void combinDragSkillEnd(Action<Vector2, WCGGGUIWndTeamSkillGridItem> _action)
	{
		if (_m_lTeamSkillSubWndList != null)
		{
			for (int i = 0; i < _m_lTeamSkillSubWndList.Count; i++)
			{
				WCGGGUIWndTeamSkillGrid skillGrid = _m_lTeamSkillSubWndList[i];
				if (skillGrid != null)
				{
					skillGrid.DragTeamSkillEnd += _action;
				}
			}
		}
	}

	public void disCombinDragSkillEnd(Action<Vector2, WCGGGUIWndTeamSkillGridItem> _action)
	{
		if (_m_lTeamSkillSubWndList != null)
		{
			for (int i = 0; i < _m_lTeamSkillSubWndList.Count; i++)
			{
				WCGGGUIWndTeamSkillGrid skillGrid = _m_lTeamSkillSubWndList[i];
				if (skillGrid != null)
				{
					skillGrid.DragTeamSkillEnd -= _action;
				}
			}
		}
	}

	/// <summary>
	/// Passing the item that is already being dragged does nothing. Otherwise any current drag is
	/// exited and cleared first, so at most one drag is active.
	/// </summary>
	public void setBattleGridItemDrag(_IBattleGridDragItem _dragItem, Vector2 _screenPos)
	{
		if (_m_iCurDragItem == _dragItem)
		{
			return;
		}
		if (_m_iCurDragItem != null)
		{
			_m_iCurDragItem.onExitDrag(_m_iCurDragMoveItem);
			_m_iCurDragItem.onClearDrag();
			_m_iCurDragItem = null;
			_m_iCurDragMoveItem = null;
		}
		_m_iCurDragItem = _dragItem;
		if (_m_iCurDragItem != null)
		{
			// The floating item is chosen by kind: team skill first, then NORMAL, BUILDING or HERO
			// actor type. Any other actor type leaves the move item null, and onEnterDrag then
			// receives null.
			if (_m_iCurDragItem.isTeamSkill)
			{
				_m_iCurDragMoveItem = _m_wTeamSkillDragItem;
			}
			else if (_m_iCurDragItem.actorType == EWCGActorType.NORMAL)
			{
				_m_iCurDragMoveItem = _m_wActorDragMoveItem;
			}
			else if (_m_iCurDragItem.actorType == EWCGActorType.BUILDING)
			{
				_m_iCurDragMoveItem = _m_wBuildingDragItem;
			}
			else if (_m_iCurDragItem.actorType == EWCGActorType.HERO)
			{
				_m_iCurDragMoveItem = _m_wHeroDragItem;
			}
			_m_iCurDragItem.onEnterDrag(_m_iCurDragMoveItem, _screenPos);
		}
	}

	public void refreshItemDragPos(_IBattleGridDragItem _dragItem, float _scale, Vector2 _screenPos)
	{
		// Position and scale updates are applied only for the item currently being dragged; calls
		// for any other item are ignored.
		if (_m_iCurDragItem != null && _m_iCurDragItem == _dragItem)
		{
			_m_iCurDragItem.onRefreshDragItemPos(_m_iCurDragMoveItem, _scale, _screenPos);
		}
	}

	public void refreshItemDragScale(_IBattleGridDragItem _dragItem, float _scale)
	{
		if (_m_iCurDragItem != null && _m_iCurDragItem == _dragItem)
		{
			_m_iCurDragItem.onRefreshDragItemScale(_m_iCurDragMoveItem, _scale);
		}
	}

	public void clearDrag(_IBattleGridDragItem _dragItem)
	{
		// Ends the drag only when it belongs to the given item, so a stale caller cannot cancel
		// someone else's drag.
		if (_m_iCurDragItem != null && _m_iCurDragItem == _dragItem)
		{
			_m_iCurDragItem.onExitDrag(_m_iCurDragMoveItem);
			_m_iCurDragItem.onClearDrag();
			_m_iCurDragItem = null;
			_m_iCurDragMoveItem = null;
		}
	}

	public void clearDrag()
	{
		// Ends whatever drag is active, regardless of which item owns it.
		if (_m_iCurDragItem != null)
		{
			_m_iCurDragItem.onExitDrag(_m_iCurDragMoveItem);
			_m_iCurDragItem.onClearDrag();
			_m_iCurDragItem = null;
			_m_iCurDragMoveItem = null;
		}
	}

	private void _onApplicationPause(bool _pause)
	{
		// Pausing ends any drag so it is not left half-finished when the app resumes.
		if (_pause)
		{
			clearDrag();
		}
	}

	private void _onApplicationFocus(bool _foces)
	{
		// Losing focus ends any drag in the same way as pausing.
		if (!_foces)
		{
			clearDrag();
		}
	}
}
