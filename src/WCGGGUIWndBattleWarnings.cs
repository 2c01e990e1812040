/*
 * Shows short battle notices for the local team, pooled per event type. _onWndInitDone builds one
 * WCGBattleWarningUICache per configured event type and subscribes to the self team's card
 * production and hero state events. Each warningShow overload asks getWarningItem for an item,
 * which is refused when a live notice of the same type lies within its radius. Otherwise the
 * previous notice is stopped and queued for recycling, and a new item is popped from the cache,
 * reparented, filled and returned after its disableTime. recycleDelay's per-item serial makes only
 * the latest schedule count.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndBattleWarnings : _AWCGGGUIBasicCustomContainer<WCGGGUIMonoBattleWarningItem, WCGGGUIMonoBattleWarnings, WCGGGUIWndBattleWarningItem> {

    /// <summary>
    /// Keyed by event type through EWCGEventTypeComparer. A type missing from this map can neither
    /// be shown nor recycled.
    /// </summary>
    private Dictionary<EWCGEventType, WCGBattleWarningUICache> _m_dWarningUICacheDic = null;
    /// <summary>
    /// The most recently shown notice; the next notice makes it stop and recycle early.
    /// </summary>
    private WCGGGUIWndBattleWarningItem _m_wLastWnd = null;
    /// <summary>
    /// Counts the recycle schedules per item. Entries stay after recycling, so a reused item keeps
    /// counting and tasks from its earlier use stay stale.
    /// </summary>
    private Dictionary<WCGGGUIWndBattleWarningItem, int> _m_dRecycleSerialDic = new Dictionary<WCGGGUIWndBattleWarningItem, int>();
    private WCGBattleTeam _m_tBattleTeam = null;
    private static WCGGGUIWndBattleWarnings _g_instance = new WCGGGUIWndBattleWarnings();

    protected WCGGGUIWndBattleWarnings() : base(EALUIWndLayer.NORMAL_NOOP) {
        _m_dWarningUICacheDic = new Dictionary<EWCGEventType, WCGBattleWarningUICache>(new EWCGEventTypeComparer());
    }

    public static WCGGGUIWndBattleWarnings instance{
        get {
            // Recreates the instance lazily if the static field was cleared.
            if (null == _g_instance) {
                _g_instance = new WCGGGUIWndBattleWarnings();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoBattleWarnings.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoBattleWarnings.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }


    protected override WCGGGUIMonoBattleWarningItem _instantiateItemMono(WCGGGUIMonoBattleWarningItem _template)
    {
        // Returns the template itself; the item window actually comes from the event type's cache
        // in _createItemWnd.
        return _template;
    }

    protected override void _releaseItemMono(WCGGGUIMonoBattleWarningItem _mono)
    {
    }

    protected override WCGGGUIWndBattleWarningItem _createItemWnd(WCGGGUIMonoBattleWarningItem _itemMono)
    {
        if (null == _itemMono) {
            return null;
        }
        // The template's eventType chooses which cache to pop from.
        if (!_m_dWarningUICacheDic.ContainsKey(_itemMono.eventType)) {
            return null;
        }


        
        return _m_dWarningUICacheDic[_itemMono.eventType].popItem();
    }

    protected override void _discardItem(WCGGGUIWndBattleWarningItem _itemMono) {
        if (null == wnd || null == _itemMono.wnd) {
            return;
        }

        if (!_m_dWarningUICacheDic.ContainsKey(_itemMono.wnd.eventType)) {
            return;
        }

        // Returns the item to the cache for its own event type; items of an unknown type are left
        // alone.
        _m_dWarningUICacheDic[_itemMono.wnd.eventType].pushBackCacheItem(_itemMono);
    }

    protected override void _onShowWnd() {
    }

    protected override void _onHideWnd() {
    }

    protected override void _onReset()
    {
    }

    protected override void _onDiscard() {
        if (null != _m_dWarningUICacheDic) {
            DiscardDicItem(_m_dWarningUICacheDic);
        }

        if (null != _m_wLastWnd) {
            _m_wLastWnd.discard();
        }
        _m_wLastWnd = null;
        // Clearing the serials makes any pending recycle task find no entry and do nothing.
        _m_dRecycleSerialDic.Clear();

        _m_dWarningUICacheDic.Clear();

        if (null != _m_tBattleTeam) {
            // Unsubscribes from the team captured in _onWndInitDone, not from whatever SelfTeam is
            // current now.
            _m_tBattleTeam.CardMgr.onProductDone -= _onProductDone;
            _m_tBattleTeam.heroMgr.onHeroStateChg -= _onHeroChg;
        }
    }

    protected override void _onWndInitDone() {

        if (null == wnd || null == wnd.battleWarningMonoList) {
            return;
        }
        for (int i = 0; i < wnd.battleWarningMonoList.Count; i++) {
            // One cache per configured entry, parented under that entry's CacheParent.
            // Dictionary.Add throws if two entries share an event type.
            WCGBattleWarningUICache _itemCache = new WCGBattleWarningUICache(wnd.battleWarningMonoList[i].CacheParent, 1, 2);
            _itemCache.init(wnd.battleWarningMonoList[i].battleWarningMono);

            _m_dWarningUICacheDic.Add(wnd.battleWarningMonoList[i].eventType, _itemCache);
        }

        // Handlers are bound to the self team present at init time.
        _m_tBattleTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
        if (null != _m_tBattleTeam) {
            _m_tBattleTeam.CardMgr.onProductDone += _onProductDone;
            _m_tBattleTeam.heroMgr.onHeroStateChg += _onHeroChg;
        }
    }

    void _onProductDone(WCGActorCardMgr.CardProduce _cardProduce) {
        if (null == _AWCGGStageBattle.instance || null == _AWCGGStageBattle.instance.BattleMgr) {
            return;
        }
        // Only products whose condition actor belongs to the self team raise a notice, placed at
        // Vector3.zero. The five-slot array holds nulls, so every placeholder formats as empty.
        if (_cardProduce.ConditionActor.BelongTeam == _AWCGGStageBattle.instance.BattleMgr.SelfTeam) {
            
            warningShow(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.id, 0, _AWCGGStageBattle.instance.BattleMgr.SelfTeam.Player == null ? null : _AWCGGStageBattle.instance.BattleMgr.SelfTeam.Player.playerHeadPic, _cardProduce.ActorData.small_icon, new string[5], Vector3.zero, EWCGEventType.UNIT_PRODUCED, _m_tBattleTeam.Player == null ? string.Empty : _m_tBattleTeam.Player.playerName, string.Empty);
        }
    }

    void _onRecycleDone(WCGActorCardMgr.CardProduce _cardProduce) {

        // Builds a UNIT_RECYLE notice with the actor's translated name in slot 2 of five, so a {2}
        // placeholder in the template receives the name.
        warningShow(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.id, 0, _AWCGGStageBattle.instance.BattleMgr.SelfTeam.Player == null ? null : _AWCGGStageBattle.instance.BattleMgr.SelfTeam.Player.playerHeadPic, _cardProduce.ActorData.small_icon, new string[] { string.Empty, string.Empty, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_cardProduce.ActorData.name), string.Empty, string.Empty }, Vector3.zero, EWCGEventType.UNIT_RECYLE, _m_tBattleTeam.Player == null ? string.Empty : _m_tBattleTeam.Player.playerName, string.Empty);
    }

    private void _onHeroChg(EWCGHeroState _heroState, WCGActorHeroMgr.WCGActorHeroInfo _heroInfo) {
        // Goes on only when the info's state is already CAN_DISPATCH; together with the check
        // below, only that state paired with a reported RELIVE_ING shows anything.
        if(null==_heroInfo ||_heroInfo.heroState!=EWCGHeroState.CAN_DISPATCH){
            return;
        }
        if (_heroState==EWCGHeroState.RELIVE_ING){ 
            // The group id comes from the hero's own team, while the head picture and player name
            // come from the self team.
            warningShow(_heroInfo.actorLogic.BelongTeam.GroupObj.id, 0, _AWCGGStageBattle.instance.BattleMgr.SelfTeam.Player == null ? null : _AWCGGStageBattle.instance.BattleMgr.SelfTeam.Player.playerHeadPic, _heroInfo.actorRef.small_icon, new string[] { string.Empty, string.Empty, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_heroInfo.actorRef.name), string.Empty, string.Empty }, Vector3.zero, EWCGEventType.HERO_RELIVE, _m_tBattleTeam.Player == null ? string.Empty : _m_tBattleTeam.Player.playerName, string.Empty);
        }
    }



    public void warningShow(long _casterGroupID, long _beHiterGroupID, WCGGTextureIndex _playerIcon, WCGGSpriteIndex _actorIcon, string[] _str, Vector3 _goVector, EWCGEventType _eventType, string _casterPlayerStr, string _beHiterPlayerStr) {
        
        WCGGGUIWndBattleWarningItem _item = getWarningItem(_eventType, _goVector);
        if (null == _item) {
            return;
        }
            
        _item.warningShow(_casterGroupID, _beHiterGroupID, _playerIcon, _actorIcon, _str, _goVector, _casterPlayerStr, _beHiterPlayerStr);


        // Schedules the return to the cache after the mono's disableTime. A later notice can
        // shorten this through popWarningItem.
        recycleDelay(_item,_item.wnd.disableTime);
    }

    public void warningShow(long _casterGroupID, long _beHiterGroupID, WCGActorLogic _InsTar, WCGActorLogic _TarActor, string[] _str, Vector3 _goVector, EWCGEventType _eventType, string _casterPlayerStr, string _beHiterPlayerStr, WCGActorOperation _operation) {
        
        WCGGGUIWndBattleWarningItem _item = getWarningItem(_eventType, _goVector);
        if (null == _item) {
            return;
        }


        _item.warningShow(_casterGroupID, _beHiterGroupID, _InsTar, _TarActor, _str, _goVector, _casterPlayerStr, _beHiterPlayerStr, _operation);

        recycleDelay(_item, _item.wnd.disableTime);
    }

    public void warningShow(long _casterGroupID, long _beHiterGroupID, WCGActorLogic _InsTar, WCGActorLogic _TarActor, string[] _str, Vector3 _goVector, EWCGEventType _eventType, string _casterPlayerStr, string _beHiterPlayerStr) {

        WCGGGUIWndBattleWarningItem _item = getWarningItem(_eventType, _goVector);
        if (null==_item) {
            return;
        }


        _item.warningShow(_casterGroupID, _beHiterGroupID, _InsTar, _TarActor, _str, _goVector, _casterPlayerStr, _beHiterPlayerStr);

        recycleDelay(_item, _item.wnd.disableTime);
    }

    private void DiscardDicItem(Dictionary<EWCGEventType, WCGBattleWarningUICache> _dic) {
        foreach (var item in _dic.Values) {
            if (null != item) {
                item.discard();
            }
        }
        _dic.Clear();
    }

    private void recycleDelay(WCGGGUIWndBattleWarningItem _item, float _time) {
        // The item is captured by the closure; only the latest schedule for an item returns it
        // to the cache.
        int _serial;
        // A missing entry starts at 0. Example: a notice is scheduled as serial 1 with disableTime
        // 3, and a new notice at 1 second stops it and schedules serial 2 with animDisableTime
        // 0.5. At 1.5 seconds serial 2 matches and returns the item; at 3 seconds the serial-1
        // task sees 2 and does nothing.
        _m_dRecycleSerialDic.TryGetValue(_item, out _serial);
        _serial++;
        _m_dRecycleSerialDic[_item] = _serial;
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(()=>{
            int _cur;
            if (_m_dRecycleSerialDic.TryGetValue(_item, out _cur) && _cur == _serial) {
                removeWnd(_item);
            }
        }), _time);

    }

    private WCGGGUIWndBattleWarningItem popWarningItem(EWCGEventType _eventType) {
        if (null == wnd) {
            return null;
        }
        if (null != _m_wLastWnd) {
            // The previous notice plays its stop animation and is recycled after animDisableTime
            // instead of waiting for its full disableTime.
            _m_wLastWnd.hideWarning();
            recycleDelay(_m_wLastWnd,_m_wLastWnd.wnd.animDisableTime);
        }

        // The template passed to addItemWnd carries the eventType that _createItemWnd uses to pick
        // the cache.
        WCGGGUIWndBattleWarningItem _newItem = addItemWnd(findWarningItem(_eventType));
        if (null == _newItem) {
            return null;
        }
        // The key exists here because getWarningItem first runs checkIgnoreVectorList, which
        // returns true for types without a cache.
        _newItem.wnd.transform.SetParent(_m_dWarningUICacheDic[_eventType].ParentTrans);

        // Position and scale are reset after reparenting so the notice sits at the cache parent's
        // origin at unit scale.
        _newItem.wnd.transform.localPosition = Vector3.zero;

        _newItem.wnd.transform.localScale = Vector3.one;

        _m_wLastWnd = _newItem;

        return _newItem;
    }

    /// <summary>
    /// Public path for returning a notice early; the recycle tasks call it as well.
    /// </summary>
    public void removeWnd(WCGGGUIWndBattleWarningItem _warningItem) {
        if (null == _warningItem || null == _warningItem.wnd) {
            return;
        }
        if (!_m_dWarningUICacheDic.ContainsKey(_warningItem.wnd.eventType)) {
            return;
        }
        _m_dWarningUICacheDic[_warningItem.wnd.eventType].pushBackCacheItem(_warningItem);

        // Clears the last-notice pointer only when that item is the one returned.
        if (_m_wLastWnd == _warningItem) {
            _m_wLastWnd = null;
        }
    }

    /// <summary>
    /// The first list entry with a matching type wins; returns null when none matches.
    /// </summary>
    private WCGGGUIMonoBattleWarningItem findWarningItem(EWCGEventType _eventType) {
        for (int i = 0; i < wnd.battleWarningMonoList.Count; i++) {
            if (wnd.battleWarningMonoList[i].eventType == _eventType) {
                return wnd.battleWarningMonoList[i].battleWarningMono;
            }
        }
        return null;
    }
    
    /// <summary>
    /// True means suppress: either the type has no cache, or some in-use notice of that type is
    /// closer than its mono's radius. Example: radius 5, a live notice at the origin and a new one
    /// at (3, 0, 0) give distance 3 &lt; 5, so the new one is dropped. Product and hero notices all
    /// use Vector3.zero, so with a positive radius one of them blocks the next of its type while it
    /// is in use.
    /// </summary>
    public bool checkIgnoreVectorList(EWCGEventType _eventType, Vector3 _vec) {

        if (!_m_dWarningUICacheDic.ContainsKey(_eventType)) {
            return true;
        }

        WCGBattleWarningUICache _cache = _m_dWarningUICacheDic[_eventType];

        for (int i = 0; i < _cache.usedItemList.Count; i++) {
                if (Vector3.Distance(_cache.usedItemList[i].eventPos,_vec)<_cache.usedItemList[i].wnd.radius) {
                    return true;
                }
        }

        return false;
    }
    private WCGGGUIWndBattleWarningItem getWarningItem(EWCGEventType _eventType,Vector3 _goVector) {

        // A null result makes every warningShow overload return without showing anything.
        if (null == wnd || checkIgnoreVectorList(_eventType, _goVector)) {
            return null;
        }

        return popWarningItem(_eventType);
    }

}
