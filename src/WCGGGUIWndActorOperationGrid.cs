/*
 * Keeps a row of operation item windows for one actor in step with a list of operations. Call
 * setActor first. Item windows are popped from and pushed back to WCGGGUIWndBlood's pool under the
 * actor's ActorRef, and each item's enabled state and click confirmation use that actor.
 * setOperationGrid reuses items by index, appends missing ones and drops surplus ones, then widens
 * the rect transform by one background width per extra item. Clicks, long presses and pointer
 * releases on items come back here, where they confirm the operation or show and hide its tooltip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using GarvaFen;

public class WCGGGUIWndActorOperationGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoActorOperationItem, WCGGGUIMonoActorOperationGrid, WCGGGUIWndActorOperationItem> {
    public WCGGGUIWndActorOperationGrid(WCGGGUIMonoActorOperationGrid _containerMono) :base(_containerMono) {
    }

    /// <summary>
    /// No mono is built here; the item window comes from the pool in _createItemWnd instead.
    /// </summary>
    protected override WCGGGUIMonoActorOperationItem _instantiateItemMono(WCGGGUIMonoActorOperationItem _template) {
        return null;
    }

    protected override void _releaseItemMono(WCGGGUIMonoActorOperationItem _itemMono) {
    }

    protected override WCGGGUIWndActorOperationItem _createItemWnd(WCGGGUIMonoActorOperationItem _itemMono) {
            // Needs _m_sActor to be set, because the pool is keyed by the actor's ActorRef.
            // _discardItem must push the item back under the same key.
            return WCGGGUIWndBlood.instance.popWCGGGUIWndActorOperationItem(_m_sActor.ActorRef);
    }

    protected override void _onShowWnd() {
    }

    protected override void _onHideWnd() {
    }

    protected override void _onReset() {
        _m_lChildItemList.Clear();
        _m_sActor = null;
	}    
    protected override void _onDiscard() {
        _m_lChildItemList.Clear();
        _m_sActor = null;

        _m_tRectTrans = null;
        _m_tTmpOp = null;
        _m_tTmpItem = null;
    }

    protected override void _onWndInitDone() {
        if (null == wnd) {
            return;
        }
        // Returns before this line when wnd is null, so the child list exists only once a window
        // has been built.
        _m_lChildItemList = new List<WCGGGUIWndActorOperationItem>();
        setScale();
        _m_tRectTrans = wnd.transform as RectTransform;
        if (null != _m_tRectTrans) {
            // The starting width becomes the one-item width that _setWndWidth builds on.
            defWidth = _m_tRectTrans.rect.width;
        }
    }

    public void setActor(WCGActorLogic _actor) {
        _m_sActor = _actor;
    }

    public void setOperationGrid(List<WCGActorOperation> _operationList, List<bool> _enableList) {
        if (null == _operationList) {
            return;
        }	
        int i = 0;
        for (; i < _operationList.Count; i++) {
            _m_tTmpOp = _operationList[i];
            if (null == _m_tTmpOp) {
                continue;
            }

            // The enabled flag comes from WCGBattleInteract's out-of-combat check for this actor
            // and this operation.
            bool _enable = WCGSingleton<WCGBattleInteract>.instance.OutCombat_CheckActorOperation(_m_sActor, _m_tTmpOp, false);
            // An index past the current list gets a new item window, wired once to the three
            // handlers. Existing items are only refreshed and keep their handlers.
            if (i >= _m_lChildItemList.Count) {
                WCGGGUIWndActorOperationItem _gridWnd = addItemWnd();
                if (null == _gridWnd) {
                    continue;
                }
                _m_lChildItemList.Add(_gridWnd);
                _gridWnd.setOperationItem(_m_sActor, _m_tTmpOp, _enable);
                _gridWnd.clickItemAction = onClickOperationItem;
                _gridWnd.longPressDelegate = onLongPressOperationItem;
                _gridWnd.pressItemAction = onPressItemAction;
            } else {
                _m_lChildItemList[i].setOperationItem(_m_sActor, _m_tTmpOp, _enable);
            }
        }

        //clean up
        while (i < _m_lChildItemList.Count) {
            // Here i equals the operation count. Each RemoveAt(i) shifts the next surplus item
            // into slot i, so the loop trims the list to exactly that length. Example: 5 items and
            // 3 operations remove the entries first at index 3 and then at index 4.
            _m_tTmpItem = _m_lChildItemList[i];
            if (null != _m_tTmpItem) {
                removeItemWnd(_m_tTmpItem);
            }
             _m_lChildItemList.RemoveAt(i);
        }

        _setWndWidth();
    }

    public void resetItems() {
        clearAll();
        _m_lChildItemList.Clear();
    }

    /// <summary>
    /// Clamps the scale into [minScale, maxScale], ignoring any bound of zero or less. Example:
    /// maxScale 0.8, minScale 0.5 and the default 1.0 give 0.8.
    /// </summary>
    public void setScale(float _scale = 1.0f) {
        if (null == wnd) {
            return;
        }
        if (wnd.maxScale > 0) {
            _scale = Mathf.Min(_scale, wnd.maxScale);
        }
        if (wnd.minScale > 0) {
            _scale = Mathf.Max(_scale, wnd.minScale);
        }
        ALUGUICommon.setUIObjScale(wnd, _scale);
    }

    protected override void _discardItem(WCGGGUIWndActorOperationItem _itemWnd) {
        // Pushes back under the ActorRef key used by _createItemWnd. _m_sActor is dereferenced, so
        // it must not yet have been nulled by _onReset or _onDiscard.
        WCGGGUIWndBlood.instance.pushWCGGGUIWndActorOperationItem(_itemWnd, _m_sActor.ActorRef);
    }

    private void onClickOperationItem(WCGGGUIWndActorOperationItem _gridItem) {
        if (null == _gridItem) {
            return;
        }
        // The operation is read back from the clicked item, so this one handler serves every item.
        WCGActorOperation _op = _gridItem.actorOperation;
        WCGSingleton<WCGBattleInteract>.instance.ConfimActorOperation(_m_sActor, _op, true);
    }

    private void onLongPressOperationItem(WCGGGUIWndActorOperationItem _gridItem) {
        if (null == _gridItem || null == _gridItem.actorOperation) {
            return;
        }

        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.showOperationToolTip(_gridItem.actorOperation);
    }

    private void onPressItemAction(bool _isDown, PointerEventData _pointerEventData) {
        // Only a release (_isDown false) hides the tooltip, and only while the tooltip scene
        // reports it is entered; presses do nothing.
        if (!_isDown && _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.isEntered) {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.hideTip();
        }
    }

    private void _setWndWidth() {
        if (null == wnd) {
            return;
        }

        if (null == _m_tRectTrans) {
            return;
        }

        int count = _m_lChildItemList.Count;
        // Width grows by function_bg_width for each item beyond the first. Example: defWidth 100,
        // function_bg_width 60 and 3 items give 100 + 2 × 60 = 220, while 0 or 1 item keeps 100.
        _m_tRectTrans.sizeDelta = new Vector2(defWidth + (count > 1 ? count - 1 : 0) * (wnd.function_bg_width), _m_tRectTrans.rect.height);
    }


    /// <summary>
    /// One entry per shown operation, in operation order; created in _onWndInitDone.
    /// </summary>
    private List<WCGGGUIWndActorOperationItem> _m_lChildItemList = null;

    private WCGActorLogic _m_sActor = null;

    private RectTransform _m_tRectTrans = null;

    private float defWidth;

    /// <summary>
    /// Scratch fields reused by setOperationGrid's loops. They keep the last visited operation and
    /// item between calls until _onDiscard.
    /// </summary>
    private WCGActorOperation _m_tTmpOp = null;
    private WCGGGUIWndActorOperationItem _m_tTmpItem = null;
}
