/*
 * Lists the self team's heroes as grid items and keeps those items current. _onWndInitDone takes
 * the team from the battle manager, creates the item list, and subscribes to the team's resource
 * and back-to-city events and to the manager's self-group change. A self-group change moves the
 * team subscriptions to the new team, and _onDiscard removes them. initHeroList builds one item
 * per hero, refreshAllHeroList only appends heroes that lack an item, and the other refresh
 * methods repaint every item. Lookups by condition ref id or by unit type drive outside drag steps
 * and rect queries, and each item's drag end is forwarded to DragHeroEndDelegate.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Selection runs through the base class's hooks. _onSelectItem and _onDeselectItem only mark the
/// item, and on select they also return the item's StageOperation.
/// </summary>
public class WCGGUIWndBattleHeroGrid : _ATWCGGGUIWndBattleSelectGrid<WCGGGUIMonoBattleGridHeroItem, WCGGGUIMonoBattleHeroGrid, WCGGGUIWndBattleGridHeroItem>
{
    /// <summary>
    /// The team the handlers are attached to. initHeroList, refreshAllHeroList and _addHero read
    /// SelfTeam afresh instead of using this field.
    /// </summary>
    protected WCGBattleTeam _m_btCurBattleTeam = null;

    /// <summary>
    /// Created only in _onWndInitDone, and only when a window exists. Most methods here read it
    /// without a null check, so they need that init to have run.
    /// </summary>
    public List<WCGGGUIWndBattleGridHeroItem> _m_lChildItemList;

    /// <summary>
    /// Scratch slot overwritten by every loop and lookup. Its value is valid only until the next
    /// one.
    /// </summary>
    WCGGGUIWndBattleGridHeroItem _m_tTmpItem = null;

    /// <summary>
    /// Outer drag-end callback. It is null after init, reset and discard, so the items' forwarders
    /// do nothing until it is set.
    /// </summary>
    Action<Vector2,WCGGGUIWndBattleGridHeroItem> _m_aDragHeroEndDelegate = null;

    public WCGGUIWndBattleHeroGrid(WCGGGUIMonoBattleHeroGrid _containerMono)
        : base(_containerMono)
	{
	}

    public Action<Vector2, WCGGGUIWndBattleGridHeroItem> DragHeroEndDelegate
    {
        get { return _m_aDragHeroEndDelegate; }
        set { _m_aDragHeroEndDelegate = value; }
    }

    protected override WCGGGUIWndBattleGridHeroItem _createItemWnd(WCGGGUIMonoBattleGridHeroItem _itemMono)
    {
        return new WCGGGUIWndBattleGridHeroItem(_itemMono);
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// Handlers must be removed from the same team they were added to, so this runs before
    /// _m_btCurBattleTeam is cleared. ResourceMgr is read only when the team is not null.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_btCurBattleTeam != null)
        {
            WCGActorResourceMgr resMgr = _m_btCurBattleTeam.ResourceMgr;
            resMgr.onResourceCountChg -= _onResourceCountChange;
        }

        if (_AWCGGStageBattle.instance != null)
        {
            WCGBattleMgr battleMgr = _AWCGGStageBattle.instance.BattleMgr;
            battleMgr.onSelfGroupChg -= _onSelfGroupChgChange;
        }
        if (_m_btCurBattleTeam != null)
        {
            _m_btCurBattleTeam.onBackToCityDone -= _onBackToCityDone;
        }
        _m_btCurBattleTeam = null;
        // The list is only created in _onWndInitDone, so it may still be null here.
        if (_m_lChildItemList != null)
            _m_lChildItemList.Clear();

        _m_aDragHeroEndDelegate = null;
    }

    /// <summary>
    /// Empties the list and drops the callback, but leaves the team and manager subscriptions in
    /// place. Only _onDiscard removes those.
    /// </summary>
    protected override void _onReset()
    {
        _m_lChildItemList.Clear();
        _m_aDragHeroEndDelegate = null;
    }

    /// <summary>
    /// Without a window nothing is subscribed and the list stays null. onSelfGroupChg is subscribed
    /// even when SelfTeam is null, so a later group change can still attach the team handlers.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (wnd == null)
            return;

        _m_btCurBattleTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;

        if (_m_btCurBattleTeam != null)
        {
            _m_btCurBattleTeam.onBackToCityDone += _onBackToCityDone;
        }
        WCGBattleMgr battleMgr = _AWCGGStageBattle.instance.BattleMgr;
        battleMgr.onSelfGroupChg += _onSelfGroupChgChange;

        if (_m_btCurBattleTeam != null)
        {
            WCGActorResourceMgr resMgr = _m_btCurBattleTeam.ResourceMgr;
            resMgr.onResourceCountChg += _onResourceCountChange;
        }

        this._m_lChildItemList = new List<WCGGGUIWndBattleGridHeroItem>();

        _m_aDragHeroEndDelegate = null;
    }

    /// <summary>
    /// When the self group changes, handlers move from the old team to the new one so costs and
    /// back-to-city events follow the team in control. ResourceMgr is read on each team only when
    /// it is not null.
    /// </summary>
    private void _onSelfGroupChgChange()
    {
        if (_m_btCurBattleTeam != null)
        {
            WCGActorResourceMgr resMgr = _m_btCurBattleTeam.ResourceMgr;
            resMgr.onResourceCountChg -= _onResourceCountChange;
        }

        if (_m_btCurBattleTeam != null)
        {
            _m_btCurBattleTeam.onBackToCityDone -= _onBackToCityDone;
        }

        _m_btCurBattleTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;

        if (_m_btCurBattleTeam != null)
        {
            _m_btCurBattleTeam.onBackToCityDone += _onBackToCityDone;
        }

        if (_m_btCurBattleTeam != null)
        {
            WCGActorResourceMgr resourceMgr = _m_btCurBattleTeam.ResourceMgr;
            resourceMgr.onResourceCountChg += _onResourceCountChange;
        }
    }

    /// <summary>
    /// Any resource change, whatever its type or amount, makes each item recompute its unit cost.
    /// </summary>
    protected void _onResourceCountChange(EWCGResouceType _type, EWCGResourceTipType _chgType, long _curValue, long _chgValue)
    {
        int nCount = _m_lChildItemList.Count;
        for (int i = 0; i < nCount; i++)
        {
            _m_tTmpItem = _m_lChildItemList[i];
            if (_m_tTmpItem == null)
                continue;

            _m_tTmpItem.refreshUnitCost();
        }
    }
    /// <summary>
    /// A null item yields no operation. Otherwise the item is marked selected before its operation
    /// is built.
    /// </summary>
    protected override StageOperation _onSelectItem(WCGGGUIWndBattleGridHeroItem _item, bool _isDragSelect)
    {
        if (null == _item)
            return null;

        _item.onSelect();

        return _item.dealSelectOp();
    }

    protected override void _onDeselectItem(WCGGGUIWndBattleGridHeroItem _item)
    {
        if (null == _item)
            return;

        _item.onDisSelect();
    }

    /// <summary>
    /// Rebuilds in hero-manager order and skips null infos. Both the local list and the base grid
    /// are cleared first, so no stale item remains. Items enter the list only here and in _addHero.
    /// </summary>
    public void initHeroList()
    {
        WCGActorHeroMgr.WCGActorHeroInfo wTmpInfo = null;
        WCGGGUIWndBattleGridHeroItem wTmpItem = null;
        _m_lChildItemList.Clear();

        clearAll();
        WCGBattleTeam selfTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;

        for (int i = 0; i < selfTeam.heroMgr.Count; i++)
        {
            wTmpInfo = selfTeam.heroMgr[i];

            if (wTmpInfo == null)
                continue;

            wTmpItem = addItemWnd();
            wTmpItem.DragHeroEndDelegate += _dragEndDelegate;
            wTmpItem.showWnd();
            wTmpItem.setHeroRef(selfTeam, wTmpInfo);
            _m_lChildItemList.Add(wTmpItem);
        }
    }

    void _dragEndDelegate(Vector2 _vec, WCGGGUIWndBattleGridHeroItem _item)
    {
        if (_m_aDragHeroEndDelegate != null)
            _m_aDragHeroEndDelegate(_vec, _item);
    }

    /// <summary>
    /// Only adds items, never removes them. Heroes are matched by reference, so with items A and B
    /// and heroes A, B, C, only C gets a new item, which is appended at the end. Returns early
    /// before init, while the list is null.
    /// </summary>
    public void refreshAllHeroList()
    {
        if (_m_lChildItemList == null)
            return;

        WCGActorHeroMgr.WCGActorHeroInfo wTmpInfo = null;
        WCGBattleTeam selfTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;

        for (int i = 0; i < selfTeam.heroMgr.Count; i++)
        {
            wTmpInfo = selfTeam.heroMgr[i];

            if (wTmpInfo == null)
                continue;

            if (!_checkHeroItemExits(wTmpInfo))
            {
                _addHero(wTmpInfo);
            }
        }
    }


    private bool _checkHeroItemExits(WCGActorHeroMgr.WCGActorHeroInfo _heroInfo)
    {
        if (_m_lChildItemList == null)
            return false;

        int nCount = _m_lChildItemList.Count;
        for (int i = 0; i < nCount; i++)
        {
            _m_tTmpItem = _m_lChildItemList[i];
            if (_m_tTmpItem == null)
                continue;

            if (_m_tTmpItem.HeroInfo == _heroInfo)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Sets up the item the same way initHeroList does, reading SelfTeam at call time. A null info
    /// adds nothing.
    /// </summary>
    private void _addHero(WCGActorHeroMgr.WCGActorHeroInfo _heroInfo)
    {
        if (_heroInfo == null)
            return;

        WCGGGUIWndBattleGridHeroItem wTmpItem = addItemWnd();
        wTmpItem.DragHeroEndDelegate += _dragEndDelegate;
        wTmpItem.showWnd();
        wTmpItem.setHeroRef(_AWCGGStageBattle.instance.BattleMgr.SelfTeam, _heroInfo);
        _m_lChildItemList.Add(wTmpItem);
    }


    /// <summary>
    /// Calls refreshHeroItem on every item, while refreshHeroProgress below calls only
    /// refreshStateInfo.
    /// </summary>
    public void refreshHeroList()
    {
        int nCount = _m_lChildItemList.Count;
        for (int i = 0; i < nCount; i++)
        {
            _m_tTmpItem = _m_lChildItemList[i];
            if (_m_tTmpItem == null)
                continue;

            _m_tTmpItem.refreshHeroItem();
        }
    }

    public void refreshHeroProgress()
    {
        for (int i = 0; i < _m_lChildItemList.Count; i++)
        {
            _m_tTmpItem = _m_lChildItemList[i];
            if (_m_tTmpItem == null)
                continue;
            _m_tTmpItem.refreshStateInfo();
        }
    }

    /// <summary>
    /// Acts on the first item holding this hero info: its fixed view is dropped and any drag the
    /// battle bar holds for it is cleared.
    /// </summary>
    public void onHeroStateChg(EWCGHeroState _preHeroState, WCGActorHeroMgr.WCGActorHeroInfo _heroInfo)
    {
        if (_heroInfo == null)
            return;

        int nCount = _m_lChildItemList.Count;
        for (int i = 0; i < nCount; i++)
        {
            _m_tTmpItem = _m_lChildItemList[i];
            if (_m_tTmpItem == null)
                continue;

            if (_m_tTmpItem.HeroInfo == _heroInfo)
            {
                _m_tTmpItem.disFixedView();

                WCGGGUIWndBattleBar.instance.clearDrag(_m_tTmpItem);

                break;
            }
        }
    }

    /// <summary>
    /// Repaints the human cost of each item, which is separate from the unit cost refreshed on
    /// resource changes.
    /// </summary>
    public void onRefreshHumanCost()
    {
        int nCount = _m_lChildItemList.Count;
        for (int i = 0; i < nCount; i++)
        {
            _m_tTmpItem = _m_lChildItemList[i];
            if (_m_tTmpItem == null)
                continue;

            _m_tTmpItem.refreshHumanCost();
        }
    }

    /// <summary>
    /// Matches on ConditionRef.id, not on the hero actorRef id that _onBackToCityDone uses, so
    /// callers must pass the condition ref's id. Returns the first match or null.
    /// </summary>
    public WCGGGUIWndBattleGridHeroItem getItemWithID(long _id)
    {
        int nCount = _m_lChildItemList.Count;
        for (int i = 0; i < nCount; i++)
        {
            _m_tTmpItem = _m_lChildItemList[i];
            if (_m_tTmpItem == null)
                continue;

            if (_m_tTmpItem.ConditionRef.id == _id)
                return _m_tTmpItem;
        }

        return null;
    }

    /// <summary>
    /// Returns the first item whose ConditionRef has this actor_unit_type, or null.
    /// </summary>
    public WCGGGUIWndBattleGridHeroItem getItemWithActorUnitType(EWCGActorUnitType _type)
    {
        int nCount = _m_lChildItemList.Count;
        for (int i = 0; i < nCount; i++)
        {

            _m_tTmpItem = _m_lChildItemList[i];
            if (_m_tTmpItem == null)
                continue;

            if (_m_tTmpItem.ConditionRef.actor_unit_type == _type)
                return _m_tTmpItem;
        }

        return null;
    }

    /// <summary>
    /// Takes an int id, which is widened to long for the lookup; the other drag methods take a
    /// long. Unknown ids are ignored.
    /// </summary>
    public void onDragItem(int _id, Vector2 _vec)
    {
        _m_tTmpItem = getItemWithID(_id);
        if (_m_tTmpItem != null)
        {
            _m_tTmpItem._onDragSelectButton(_vec);
        }
    }
    public void onBeginDragItem(long _id, Vector2 _vec)
    {
        _m_tTmpItem = getItemWithID(_id);
        if (_m_tTmpItem != null)
        {
            _m_tTmpItem._onBeginDragSelectButton(_vec);
        }
    }
    public void dragEnd(long _id, Vector2 _vec)
    {
        _m_tTmpItem = getItemWithID(_id);
        if (_m_tTmpItem != null)
        {
            _m_tTmpItem._onDragEndSelectButton(_vec);
        }
    }

    public void dragFail(long _id, Vector2 _vec)
    {
        _m_tTmpItem = getItemWithID(_id);
        if (_m_tTmpItem != null)
        {
            _m_tTmpItem.dragDailure(_vec);
        }
    }

    /// <summary>
    /// The item found, possibly null, goes straight to _structureRect, and its result is returned.
    /// </summary>
    public bool getUIRectWithActorID(long _id, out Rect _rect)
    {
        _m_tTmpItem = getItemWithID(_id);
        return _structureRect(_m_tTmpItem, out _rect);
    }

    public bool getUIRectWithActorType(EWCGActorUnitType _actorUnitType, out Rect _rect)
    {
        _m_tTmpItem = getItemWithActorUnitType(_actorUnitType);
        return _structureRect(_m_tTmpItem, out _rect);
    }

    /// <summary>
    /// Shows or hides the grid by setting its scale to 1 or 0.
    /// </summary>
    public void refreshViewWithWndType(bool _enable)
    {
        GarvaFen.ALUGUICommon.setUIObjScale(wnd, _enable == true ? 1 : 0);
    }

    /// <summary>
    /// Matches on the hero's own actorRef id and skips items missing an info or a ref. Only the
    /// first match is handled.
    /// </summary>
    protected void _onBackToCityDone(long _actorId)
    {
        int nCount = _m_lChildItemList.Count;
        for (int i = 0; i < nCount; i++)
        {
            _m_tTmpItem = _m_lChildItemList[i];
            if (_m_tTmpItem == null ||
                _m_tTmpItem.HeroInfo == null ||
                _m_tTmpItem.HeroInfo.actorRef == null)
            {
                continue;
            }

            if (_m_tTmpItem.HeroInfo.actorRef.id == _actorId)
            {
                _m_tTmpItem.onBackCityDoneDeal();
                break;
            }
        }
    }
}
