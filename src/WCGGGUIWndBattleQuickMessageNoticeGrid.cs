/*
 * A notice queue whose item windows come from the notice window's pool instead of new monos.
 * _createItemWnd pops an item and _discardItem pushes one back, while the mono create and release
 * hooks do nothing. addItem takes an item, moves it to the end of the sibling order, fills it and
 * starts its show. When the show timer fires, the item goes back to the pool and is removed from
 * the tracking list. Discard returns every item that is still tracked.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * 战斗中快捷消息提示队列节点类
 */
public class WCGGGUIWndBattleQuickMessageNoticeGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoBattleQuickMessageNoticeItem, WCGGGUIMonoBattleQuickMessageNoticeGrid, WCGGGUIWndBattleQuickMessageNoticeItem> {

    #region mono_member
    #endregion

    #region logic_member
    // 消息体组
    private List<WCGGGUIWndBattleQuickMessageNoticeItem> _m_lItemGroupList = null;
    #endregion
    
    public WCGGGUIWndBattleQuickMessageNoticeGrid(WCGGGUIMonoBattleQuickMessageNoticeGrid _containerMono) : base(_containerMono) { }

    /// <summary>
    /// Returns null because item windows come ready-made from the pool rather than from a template.
    /// </summary>
    protected override WCGGGUIMonoBattleQuickMessageNoticeItem _instantiateItemMono(WCGGGUIMonoBattleQuickMessageNoticeItem _template) { return null; }
    protected override void _releaseItemMono(WCGGGUIMonoBattleQuickMessageNoticeItem _mono) { }

    /// <summary>
    /// A null result from an empty or missing pool means no item is added.
    /// </summary>
    protected override WCGGGUIWndBattleQuickMessageNoticeItem _createItemWnd(WCGGGUIMonoBattleQuickMessageNoticeItem _itemMono) {
        return WCGGGUIWndBattleQuickMessageNotice.instance.popQuickMessageNoticeItem();
    }
    /// <summary>
    /// Instead of being destroyed, the item is handed back to the notice window's pool.
    /// </summary>
    protected override void _discardItem(WCGGGUIWndBattleQuickMessageNoticeItem _itemWnd) {
        if(_itemWnd == null) {
            return;
        }
        WCGGGUIWndBattleQuickMessageNotice.instance.pushQuickMessageNoticeItem(_itemWnd);
    }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }
    /// <summary>
    /// Reset only empties the tracking list. Returning items to the pool is done by _clear on
    /// discard.
    /// </summary>
    protected override void _onReset() {
        if(_m_lItemGroupList != null) {
            _m_lItemGroupList.Clear();
        }
    }
    protected override void _onDiscard() {
        _clear();
    }
    protected override void _onWndInitDone() {
        if(wnd == null)
            return;

        // Created only when the mono exists. addItem relies on this list being set.
        _m_lItemGroupList = new List<WCGGGUIWndBattleQuickMessageNoticeItem>();
    }

    /// <summary>
    /// 添加新快捷消息体
    /// </summary>
    public void addItem(_AWCGOpponent _player, WCGQuickMessageRefObj _messageRef) {
        // A notice needs both a sender and a message reference.
        if(_player == null || _messageRef == null) {
            return;
        }

        WCGGGUIWndBattleQuickMessageNoticeItem _newItem = addItemWnd();
        if(_newItem == null) {
            return;
        }

        // Moving the item to the last sibling places the newest notice after all earlier ones in
        // the hierarchy.
        _newItem.getGameObj().transform.SetAsLastSibling();
        _m_lItemGroupList.Add(_newItem);
        _newItem.setMessageNotice(_player, _messageRef);

        // The callback runs after the item's show time has elapsed. It returns this item to the
        // pool and stops tracking it, so a finished notice can be reused.
        _newItem.playerShow(() => {
            // 释放到缓冲中
            WCGGGUIWndBattleQuickMessageNotice.instance.pushQuickMessageNoticeItem(_newItem);
            _m_lItemGroupList.Remove(_newItem);
        });
    }

    // 清除
    private void _clear() {
        // Returns every item that is still tracked to the pool, for example notices whose timer
        // has not fired yet.
        if(_m_lItemGroupList != null) {
            WCGGGUIWndBattleQuickMessageNoticeItem _item = null;
            for(int _i = 0; _i < _m_lItemGroupList.Count; ++_i) {
                _item = _m_lItemGroupList[_i];
                if(_item == null) {
                    continue;
                }
                WCGGGUIWndBattleQuickMessageNotice.instance.pushQuickMessageNoticeItem(_item);
            }
            _m_lItemGroupList.Clear();
        }
    }
}
