/*
 * Shows short-lived battle event markers from per-event pools and keeps at most hyperlinkWndNum of
 * them live. _onWndInitDone builds one cache per configured event type and subscribes to actor
 * list changes on the own team. Each show call asks getHyperLinkItem, which drops the event when a
 * live item of the same type lies within that item's radius. popHyperLinkItem then adds an item,
 * appends it to the live list and evicts the oldest when over the cap. recycleDelay schedules
 * removal after the item's disableTime. Eviction, that task and _onReset all go through removeWnd.
 */
using GarvaFen;
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIWndBattleHyperLinkBar : _AWCGGGUIBasicCustomContainer<WCGGGUIMonoBattleHyperLinkItem, WCGGGUIMonoBattleHyperLinkBar, WCGGGUIWndBattleHyperLinkItem>
{
    /// <summary>
    /// Live items in show order: First is the oldest and is the one evicted when the cap is
    /// exceeded.
    /// </summary>
    LinkedList<WCGGGUIWndBattleHyperLinkItem> _m_lenbleHyperLinkItem;
    /// <summary>
    /// One pool of item windows per event type, filled in _onWndInitDone.
    /// </summary>
    Dictionary<EWCGEventType, WCGBattleHyperLinkUICache> _m_dHyperLinkUICacheDic;
    /// <summary>
    /// The own team whose actor changes are watched; it is kept so _onDiscard can unsubscribe.
    /// </summary>
    WCGBattleTeam _m_sTeam;


    protected WCGGGUIWndBattleHyperLinkBar()
        : base(GarvaFen.EALUIWndLayer.NORMAL) {
        _m_lenbleHyperLinkItem = new LinkedList<WCGGGUIWndBattleHyperLinkItem>();
        _m_dHyperLinkUICacheDic = new Dictionary<EWCGEventType, WCGBattleHyperLinkUICache>(new EWCGEventTypeComparer());
    }

    private static WCGGGUIWndBattleHyperLinkBar _g_instance = new WCGGGUIWndBattleHyperLinkBar();
    public static WCGGGUIWndBattleHyperLinkBar instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIWndBattleHyperLinkBar();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath {
        get { return WCGGGUIMonoBattleHyperLinkBar.assetPath; }
    }

    protected override string _monoObjName {
        get { return WCGGGUIMonoBattleHyperLinkBar.objName; }
    }

    protected override ALResourceCore _resourceCore {
        get { return WCGGameResCore.instance; }
    }

    /// <summary>
    /// These overrides neither copy nor release a mono: the template itself is used, and item reuse
    /// happens through the per-event caches in _createItemWnd and _discardItem.
    /// </summary>
    protected override WCGGGUIMonoBattleHyperLinkItem _instantiateItemMono(WCGGGUIMonoBattleHyperLinkItem _template) {
        return _template;
    }

    protected override void _releaseItemMono(WCGGGUIMonoBattleHyperLinkItem _mono){

    }


    protected override WCGGGUIWndBattleHyperLinkItem _createItemWnd(WCGGGUIMonoBattleHyperLinkItem _itemMono) {
        if (null == _itemMono) {
            return null;
        }
        // An event type with no configured cache is logged and yields no item.
        if (!_m_dHyperLinkUICacheDic.ContainsKey(_itemMono.eventType))
        {
            Debug.LogError("Do not have HyperLinkItem for event: " + _itemMono.eventType);
            return null;
        }

        return _m_dHyperLinkUICacheDic[_itemMono.eventType].popItem();
    }

    protected override void _discardItem(WCGGGUIWndBattleHyperLinkItem _itemMono) {
        if (_itemMono.wnd == null)
            return;
        if (!_m_dHyperLinkUICacheDic.ContainsKey(_itemMono.wnd.eventType))
        {
            Debug.LogError("Do not have HyperLinkItem for event: " + _itemMono.wnd.eventType);
            return;
        }

        // Returns the item to the pool of its own event type, so a later event of that type can
        // pop it.
        _m_dHyperLinkUICacheDic[_itemMono.wnd.eventType].pushBackCacheItem(_itemMono);
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        // Each pass, removeWnd takes the first node off the list, so the loop ends once every live
        // item is released.
        while (_m_lenbleHyperLinkItem.Count > 0)
        {
            removeWnd(_m_lenbleHyperLinkItem.First.Value);
        }
    }

    protected override void _onDiscard()
    {
        if (_m_dHyperLinkUICacheDic != null)
        {
            DiscardDicItem(_m_dHyperLinkUICacheDic);
        }
        _m_dHyperLinkUICacheDic.Clear();
        _m_lenbleHyperLinkItem.Clear();

        if (_m_sTeam != null)
        {
            _m_sTeam._m_dActorListChg -= _onActorChanged;
        }
        _m_sTeam = null;
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null || wnd.battleHyperMonoList == null)
        {
            return;
        }

        for (int i = 0; i < wnd.battleHyperMonoList.Count; ++i)
        {
            // The pool bounds are 1 and hyperlinkWndNum, the same cap that popHyperLinkItem
            // enforces on live items.
            WCGBattleHyperLinkUICache _cache = new WCGBattleHyperLinkUICache(wnd.battleHyperMonoList[i].CacheParent, 1, wnd.hyperlinkWndNum);
            _cache.init(wnd.battleHyperMonoList[i].battleHyperMono);
            // Dictionary.Add throws if two list entries share an eventType.
            _m_dHyperLinkUICacheDic.Add(wnd.battleHyperMonoList[i].eventType, _cache);
        }

        _m_sTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
        if (_m_sTeam != null)
        {
            _m_sTeam._m_dActorListChg += _onActorChanged;
        }
    }

    void _onActorChanged(WCGActorLogic _actorLogic, EWCGActorChgType _chgType)
    {
        if (_actorLogic != null && _chgType == EWCGActorChgType.ADD && _actorLogic.ActorRef.actor_unit_type == EWCGActorUnitType.MINERALBUILDING)
        {
            // When a mineral building joins the own team, a MINERAL_OCCUPIED marker appears at its
            // view position with the player's head picture and name. If the team has no player,
            // defaults are used. The translated building name fills the third of five text slots.
            mineralOccupiedShow(_m_sTeam.Player == null ? default(WCGGTextureIndex) : _m_sTeam.Player.playerHeadPic, _actorLogic.ViewPos, new string[]{string.Empty,string.Empty, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_actorLogic.ActorRef.name), string.Empty, string.Empty} , EWCGEventType.MINERAL_OCCUPIED, _m_sTeam.Player == null ? string.Empty : _m_sTeam.Player.playerName, string.Empty);
        }
    }

    public void attackedShow(WCGGTextureIndex _index, Vector3 _goVector, string[] _str, EWCGEventType _eventType, string _casterPlayerStr, string _beHiterPlayerStr)
    {
        WCGGGUIWndBattleHyperLinkItem _hyperLinkItem = getHyperLinkItem(_eventType, _goVector);
        if (_hyperLinkItem == null)
        {
            return;
        }
        _hyperLinkItem.attackedShow(_index, _str, _goVector, _casterPlayerStr, _beHiterPlayerStr);
        recycleDelay(_hyperLinkItem);
    }

    public void importantAttackedShow(WCGGTextureIndex _index, Vector3 _goVector, string[] _str, EWCGEventType _eventType, string _casterPlayerStr, string _beHiterPlayerStr)
    {
        WCGGGUIWndBattleHyperLinkItem _hyperLinkItem = getHyperLinkItem(_eventType, _goVector);
        if (_hyperLinkItem == null)
        {
            return;
        }
        _hyperLinkItem.importantAttackedShow(_index, _str, _goVector, _casterPlayerStr, _beHiterPlayerStr);
        recycleDelay(_hyperLinkItem);
    }

    public void mineralOccupiedShow(WCGGTextureIndex _index, Vector3 _goVector, string[] _str, EWCGEventType _eventType, string _casterPlayerStr, string _beHiterPlayerStr)
    {
        WCGGGUIWndBattleHyperLinkItem _hyperLinkItem = getHyperLinkItem(_eventType, _goVector);

        if (_hyperLinkItem == null)
        {
            return;
        }
        _hyperLinkItem.mineralOccupiedShow(_index, _str, _goVector, _casterPlayerStr, _beHiterPlayerStr);
        recycleDelay(_hyperLinkItem);
    }

    public void viewEnemyShow(WCGGTextureIndex _index, Vector3 _goVector, string[] _str, EWCGEventType _eventType, string _casterPlayerStr, string _beHiterPlayerStr)
    {
        WCGGGUIWndBattleHyperLinkItem _hyperLinkItem = getHyperLinkItem(_eventType, _goVector);

        if (_hyperLinkItem == null)
        {
            return;
        }
        _hyperLinkItem.viewEnemy(_index, _str, _goVector, _casterPlayerStr, _beHiterPlayerStr);
        recycleDelay(_hyperLinkItem);
    }

    WCGGGUIWndBattleHyperLinkItem popHyperLinkItem(EWCGEventType _eventType)
    {
        // A cap of zero or less turns every marker off.
        if (wnd == null || wnd.hyperlinkWndNum <= 0)
        {
            return null;
        }
        WCGGGUIWndBattleHyperLinkItem _hyperLinkItem = addItemWnd(findWarningItem(_eventType));
        if (_hyperLinkItem == null)
        {
            return null;
        }
        _m_lenbleHyperLinkItem.AddLast(_hyperLinkItem);
        // With a cap of 3, adding a fourth item evicts the oldest and leaves the three newest.
        if (_m_lenbleHyperLinkItem.Count > wnd.hyperlinkWndNum)
        {
            removeWnd(_m_lenbleHyperLinkItem.First.Value);
        }
        return _hyperLinkItem;
    }

    void DiscardDicItem(Dictionary<EWCGEventType, WCGBattleHyperLinkUICache> _dic)
    {
        foreach(WCGBattleHyperLinkUICache _cache in _dic.Values)
        {
            if (_cache != null)
            {
                _cache.discard();
            }
        }
        _dic.Clear();
    }

    WCGGGUIMonoBattleHyperLinkItem findWarningItem(EWCGEventType _eventType)
    {
        for (int i = 0; i < wnd.battleHyperMonoList.Count; ++i)
        {
            if (wnd.battleHyperMonoList[i].eventType == _eventType)
            {
                return wnd.battleHyperMonoList[i].battleHyperMono;
            }
        }

        return null;
    }

    /// <summary>
    /// The delayed remove may run after the item was already evicted; the task then finds its
    /// list node detached and does nothing.
    /// </summary>
    void recycleDelay(WCGGGUIWndBattleHyperLinkItem _item)
    {
        // The node is looked up now, while the item is still in the list; the delay is the item's
        // own disableTime.
        LinkedListNode<WCGGGUIWndBattleHyperLinkItem> _node = _m_lenbleHyperLinkItem.Find(_item);
        ALMonoTaskMgr.instance.addMonoTask(new ALCommonActionMonoTask(() =>
        {
            if (_node != null && _node.List != null)
            {
                removeWnd(_item);
            }
        }), _item.wnd.disableTime);

    }

    public void removeWnd(WCGGGUIWndBattleHyperLinkItem _hyperLinkItem)
    {
        if (_hyperLinkItem == null)
        {
            return;
        }
        // Remove fails for an item that was already taken off, so an evicted item reached again by
        // its delayed task is not released twice.
        if (!_m_lenbleHyperLinkItem.Remove(_hyperLinkItem))
        {
            return;
        }
        removeItemWnd(_hyperLinkItem);
    }


    public bool checkIgnoreVectorList(EWCGEventType _eventType, Vector3 _vec)
    {
        for (var _node = _m_lenbleHyperLinkItem.First; _node != null; _node = _node.Next)
        {
            // Example: with radius 5 and a live item at (0,0,0), a new event at (3,0,4) is exactly
            // 5 away, which is not under 5, so it is shown; one at (3,0,3) would be ignored.
            if (_node.Value.eventType == _eventType && Vector3.Distance(_node.Value.eventPos, _vec) < _node.Value.wnd.radius)
            {
                return true;
            }
        }
        return false;
    }

    WCGGGUIWndBattleHyperLinkItem getHyperLinkItem(EWCGEventType _eventType, Vector3 _goVector)
    {
        // Returns null both when the window is gone and when a nearby marker of the same type is
        // already live; callers then skip the event.
        if (wnd == null || checkIgnoreVectorList(_eventType, _goVector))
        {
            return null;
        }

        return popHyperLinkItem(_eventType);
    }


}
