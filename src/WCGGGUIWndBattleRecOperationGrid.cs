/*
 * Keeps a short, capped list of recommended-operation entries for the player's team and decides
 * which operations get a slot. Operations arrive one at a time through the NEW_REC_OP_START
 * message, listened to only while the grid is shown, or as a batch through refreshOperation. Both
 * paths add an entry while there is room; otherwise they overwrite an existing entry that the new
 * operation outranks under _checkPriority. Entries leave through their completion callback, a
 * cancel, RemoveOperation or RefreshWnd. Each removal drops the entry from both the container and
 * _m_wRecOperationItemList, so the two stay in step.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIWndBattleRecOperationGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoBattleRecOperationItem, WCGGGUIMonoBattleRecOperationGrid, WCGGGUIWndBattleRecOperationItem> {
    private List<WCGGGUIWndBattleRecOperationItem>          _m_wRecOperationItemList;
    private int                                             _m_ItemMaxNum;
    private WCGGeneralRefObj                                general;
    private WCGGGUIWndBattleRecOperationItem                _m_eTempRecOeprationItem;
    private bool                                            _m_bIsSelectBar = false;
 
    public WCGGGUIWndBattleRecOperationGrid(WCGGGUIMonoBattleRecOperationGrid _wnd) : base(_wnd) { }

    protected override WCGGGUIWndBattleRecOperationItem _createItemWnd(WCGGGUIMonoBattleRecOperationItem _itemMono) {
        var item = new WCGGGUIWndBattleRecOperationItem(_itemMono);
        return item;
    }
    protected override void _onDiscard() {
        if(null != _m_wRecOperationItemList) {
            _m_wRecOperationItemList.Clear();
        }
        _m_wRecOperationItemList = null;
    }
    protected override void _onHideWnd() {
        WinMsg.UnregisterMsg(WinMsgType.NEW_REC_OP_START, _onOperationStateChanged);
    }
    protected override void _onReset() {
        if(null != _m_wRecOperationItemList) {
            _m_wRecOperationItemList.Clear();
        }
    }
    protected override void _onShowWnd() {
        WinMsg.RegisterMsg(WinMsgType.NEW_REC_OP_START, _onOperationStateChanged);
    }
    protected override void _onWndInitDone() {
        if(null == wnd) {
            return;
        }
        _m_wRecOperationItemList = new List<WCGGGUIWndBattleRecOperationItem>();
        // Reads general record 1000. If it is missing, the method returns with the cap still 0, so
        // recOperationListIsFull reports full even for an empty list; new operations then only
        // reach the replace paths, which find nothing to replace.
        general = WCGSingleton<WCGRefCoreMgr>.instance.generalMap.getRef(1000L);
        if(general == null) return;
        _m_ItemMaxNum = general.pre_operation_num;
		_m_ItemMaxNum = 2;
    }
    private void _refreshItemState(WCGGGUIWndBattleRecOperationItem _item) {
        if(null == _item) {
            return;
        }
        _item.RefreshItemInfo();
    }

    private void _onOperationStateChanged(params object[] _objs) {
        // The first message argument is expected to be an Actor3DRecOpInfo; anything else is
        // ignored.
        Actor3DRecOpInfo opInfo = _objs[0] as Actor3DRecOpInfo;
        if(opInfo == null) {
            return;
        }
        // If the actor already has an entry for this same operation, that entry was switched to
        // its in-progress view and nothing is added; entries of that actor for other operations
        // have been removed either way.
        if(_startActorOperation(opInfo)) {
            return;
        }
        if(recOperationListIsFull()) {
            // When the list is full, the new operation displaces only the lowest-ranked entry that
            // has not begun, and only if it outranks that entry.
            var item = _getCurLowPriorityAndNotStartItem();
            if(null == item || !_checkPriority(opInfo, item.RecOperationInfo)) {
                return;
            }
            item.InitItemInfo(opInfo);
        } else {
            var item = addItemWnd();
            if(null == item) {
                return;
            }
            item.InitItemInfo(opInfo);
            // The completion handler is attached only to newly added entries; a reused entry keeps
            // the handler it got when first added.
            item.OperationCompleteChg += _operationCompleteChg;
            _m_wRecOperationItemList.Add(item);
        }
    }
    public bool checkPreOperationExistence(Actor3DRecOpInfo _info) {
        if(null == _m_wRecOperationItemList) {
            return false;
        }
        for(int i = 0; i < _m_wRecOperationItemList.Count; i++) {
            // Compares each entry's info with _info using ==, without looking at actor or
            // operation ids.
            if(null != _m_wRecOperationItemList[i].RecOperationInfo && _m_wRecOperationItemList[i].RecOperationInfo == _info) {
                return true;
            }
        }
        return false;
    }
    private WCGGGUIWndBattleRecOperationItem _getCurLowPriorityAndNotStartItem() {
        if(null == _m_wRecOperationItemList) {
            return null;
        }
        WCGGGUIWndBattleRecOperationItem item       = null;
        for(int i = 0; i < _m_wRecOperationItemList.Count; i++) {
            var curItem = _m_wRecOperationItemList[i];
            // Entries in any state other than NOT_BEGIN are never chosen; if none qualify, the
            // result is null.
            if(null == curItem || curItem.RecOperationInfo.Complete != EWCGOperationStateType.NOT_BEGIN) {
                continue;
            }
            if(null == item) {
                item        = curItem;
                continue;
            }
            // A candidate wins only if it ranks behind under _checkPriority and has no progress.
            if(_checkPriority(item.RecOperationInfo, curItem.RecOperationInfo) && curItem.RecOperationInfo.processRate() == 0.0f) {
                // Example with NOT_BEGIN priorities 1, 3, 2 and no progress: the pick starts at 1,
                // moves to 3 because 1 outranks 3, and stays at 3 because 3 does not outrank 2, so
                // the lowest-ranked entry is returned.
                item        = curItem;
                continue;
            }
        }
        return item;
    }
    public void refreshOperation(List<Actor3DRecOpInfo> _opInfoList) {
        if(null == _opInfoList || null == _m_wRecOperationItemList) {
            return;
        }
        for(int i = 0; i < _opInfoList.Count; i++) {
            var info = _opInfoList[i];
            if(null == info) {
                continue;
            }
            // Operations already shown are skipped: same actor, and either the same operation or
            // an entry of that actor already on the way.
            if(null != _findWndItemWithOpInfo(info)) {
                continue;
            }
            if(recOperationListIsFull()) {
                var item = _replaceOrNot(info);
                if(null == item) {
                    // This returns rather than continues, so once no entry can be replaced or
                    // added, the rest of _opInfoList is not processed.
                    return;
                }
                item.InitItemInfo(info);
            } else {
                var item = addItemWnd();
                if(null == item) {
                    return;
                }
                item.InitItemInfo(info);
                item.OperationCompleteChg += _operationCompleteChg;
                _m_wRecOperationItemList.Add(item);
            }
        }
    }
    /// <summary>
    /// Unlike _getCurLowPriorityAndNotStartItem, this takes the first entry in list order that the
    /// new operation outranks and that has zero progress, whatever its state, not the lowest-ranked
    /// one.
    /// </summary>
    private WCGGGUIWndBattleRecOperationItem _replaceOrNot(Actor3DRecOpInfo _info) {
        if(null == _m_wRecOperationItemList) {
            return null;
        }
        for(int i = 0; i < _m_wRecOperationItemList.Count; i++) {
            var item = _m_wRecOperationItemList[i];
            if(null == item) {
                continue;
            }
            if(_checkPriority(_info, item.RecOperationInfo) && item.RecOperationInfo.processRate() == 0.0f) {
                return item;
            }
        }
        return null;
    }
    /// <summary>
    /// True when _arg1 ranks ahead of _arg2: a smaller Priority value wins, and on equal Priority
    /// the smaller ActorRefID wins. Example: (Priority 1, id 5) against (1, 7) is true, (2, 1)
    /// against (1, 9) is false, and identical pairs give false.
    /// </summary>
    private bool _checkPriority(Actor3DRecOpInfo _arg1, Actor3DRecOpInfo _arg2) {
        if(_arg1.Priority < _arg2.Priority) {
            return true;
        }
        if(_arg1.Priority == _arg2.Priority) {
            if(_arg1.ActorRefID < _arg2.ActorRefID) {
                return true;
            }
            return false;
        }
        return false;
    }
    /// <summary>
    /// Runs when an entry reports completion after its animation delay; removes it from the
    /// container and the list.
    /// </summary>
    private void _operationCompleteChg(WCGGGUIWndBattleRecOperationItem _item) {
        if(null == _m_wRecOperationItemList) {
            return;
        }
        removeItemWnd(_item);
        _m_wRecOperationItemList.Remove(_item);
    }
    private bool _startActorOperation(Actor3DRecOpInfo _opInfo) {
        bool complete   = false;
        if(null == _opInfo || null == _m_wRecOperationItemList) {
            return complete;
        }
        for(int i = 0; i < _m_wRecOperationItemList.Count; i++) {
            var item = _m_wRecOperationItemList[i];
            if(null == item || item.RecOperationInfo == null || item.RecOperationInfo.Operation == null || _opInfo.Operation == null || item.RecOperationInfo.ActorRefID != _opInfo.ActorRefID) {
                continue;
            }
            if(item.RecOperationInfo.Operation.operationId == _opInfo.Operation.operationId) {
                item.chgView(true);
                complete = true;
            } else {
                removeItemWnd(item);
                _m_wRecOperationItemList.Remove(item);
                // Step the index back after removing so the entry that shifted into slot i is
                // still examined.
                i--;
            }
        }
        return complete;
    }
    public void RemoveOperation(Actor3DRecOpInfo _opInfo) {
        if(null == _opInfo || null == _m_wRecOperationItemList) {
            return;
        }
        var item = _findWndItemWithOpInfo(_opInfo);
        if(null == item) {
            return;
        }
        removeItemWnd(item);
        _m_wRecOperationItemList.Remove(item);
    }

    private WCGGGUIWndBattleRecOperationItem _findWndItemWithOpInfo(Actor3DRecOpInfo _opInfo) {
        if(null == _m_wRecOperationItemList) {
            return null;
        }
        if(null == _opInfo) {
            return null;
        }
        for(int i = 0; i < _m_wRecOperationItemList.Count; i++) {
            var item    = _m_wRecOperationItemList[i];
            // A null entry or null info ends the search with null rather than being skipped.
            if(null == item) {
                return null;
            }
            var info    = item.RecOperationInfo;
            if(null == info) {
                return null;
            }
            if(info.ActorRefID == _opInfo.ActorRefID) {
                // An entry of the same actor that is already on the way matches even for a
                // different operation, so refreshOperation adds no second entry for that actor.
                if(info.Complete == EWCGOperationStateType.ON_THE_WAY || info.Operation.operationId == _opInfo.Operation.operationId) {
                    return _m_wRecOperationItemList[i];
                }
            }
        }
        return null;
    }

    public void RefreshWnd() {
        for(int i=0;i<_m_wRecOperationItemList.Count;i++)
        {
            var item = _m_wRecOperationItemList[i];
            if(null==item)
            {
                continue;
            }
            // Entries whose checkOperationConditionEnable is false are removed; RemoveOperation
            // shrinks the list, hence the index step back. The remaining entries are then passed
            // to refreshAllItem through _refreshItemState to update their progress bars.
            if(!item.checkOperationConditionEnable())
            {
                RemoveOperation(item.RecOperationInfo);
                i--;
            }
        }
        refreshAllItem(_refreshItemState);
    }
    public bool recOperationListIsFull() {
        // An uninitialised list logs an error and counts as not full.
        if(null == _m_wRecOperationItemList) {
            Debug.LogError("PreOperationItemDic does not init!check data!");
            return false;
        }
        return _m_wRecOperationItemList.Count >= _m_ItemMaxNum;
    }

    public void onActorOperationComplete(WCGActorLogic _logic, WCGActorOperation _actorOperation) {
        if(null == _m_wRecOperationItemList) {
            return;
        }
        // Every entry receives the event, and each entry checks whether the actor and operation
        // are its own.
        for(int i = 0; i < _m_wRecOperationItemList.Count; i++) {
            if(null != _m_wRecOperationItemList[i]) {
                _m_wRecOperationItemList[i].operationChgeDelegate(_logic, _actorOperation);
            }
        }
    }
    public void onActorOperationCancel(WCGActorLogic _logic, WCGActorOperation _actorOperation) {
        if(null == _m_wRecOperationItemList) {
            return;
        }
        for(int i = 0; i < _m_wRecOperationItemList.Count; i++) {
            _m_eTempRecOeprationItem = _m_wRecOperationItemList[i];
            // An entry is removed from both the list and the container when operationCancel
            // returns true for it.
            if(null != _m_eTempRecOeprationItem && _m_eTempRecOeprationItem.operationCancel(_logic, _actorOperation)) {
                _m_wRecOperationItemList.Remove(_m_eTempRecOeprationItem);
                removeItemWnd(_m_eTempRecOeprationItem);
            }
        }
    }
}
