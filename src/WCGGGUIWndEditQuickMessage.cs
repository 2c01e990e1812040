/*
 * Lets the player view and change the list of quick messages used in battle. _chgState is the hub:
 * state changes, confirm, cancel and the manager's SELECTED_QUICK_MESSAGE_CHANGE message all copy
 * the manager's current list into _m_lEditSlotList, clear the picked slot and redraw the slot
 * grid. Edits therefore live only in that copy until confirm sends its ids. Slot buttons reach
 * _onRemoveSlot and _onPickSlot, and message buttons reach _onClickMessage, through delegates
 * forwarded by the two grids; each of these does nothing outside EDIT. The message list follows
 * the selected tab and is reloaded only when the tab changes.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// Editor of the quick messages the player can send in battle. NORMAL shows the chosen messages,
/// one per slot, with reset (back to the defaults) and change. EDIT works on a copy of the slots:
/// a slot is emptied by its remove button or picked by its fill button, and a message tapped in
/// the list of the selected tab goes to the picked slot (or the first empty one). Confirm sends
/// the new slots to the server, cancel drops them.
/// </summary>
public class WCGGGUIWndEditQuickMessage : _AWCGGGUIBasicWnd<WCGGGUIMonoEditQuickMessage>
{
    //Tab项
    private class WCGGGUIWndEditQuickMessageTab : _ATWCGGGUIWndToggleItem<WCGGGUIMonoCommonToggle>
    {
        /// <summary>
        /// The message type this tab lists, fixed at construction from the tab view's type.
        /// </summary>
        private EWCGQuickMessageType _m_eType;
        public System.Action<WCGGGUIWndEditQuickMessageTab> clickSelectDelegate;

        public WCGGGUIWndEditQuickMessageTab(WCGGGUIMonoCommonToggle _wnd, EWCGQuickMessageType _type) : base(_wnd)
        {
            _m_eType = _type;
        }

        public EWCGQuickMessageType type { get { return _m_eType; } }

        protected override void _onDiscard()
        {
            base._onDiscard();
            clickSelectDelegate = null;
        }

        protected override void _onClickSelectButton(GameObject _go)
        {
            if (null != clickSelectDelegate) clickSelectDelegate(this);
        }
    }

    /// <summary>
    /// One slot of the chosen messages.
    /// </summary>
    private class WCGGGUIWndSelectedQuickMessageItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoSelectedQuickMessageItem>
    {
        /// <summary>
        /// Index of this slot in the owner's slot list, set by setSlot; the button lambdas read it
        /// at click time, so a reused item reports its current index.
        /// </summary>
        private int _m_iSlotIdx;
        public System.Action<int> removeDelegate;
        public System.Action<int> fillDelegate;

        public WCGGGUIWndSelectedQuickMessageItem(WCGGGUIMonoSelectedQuickMessageItem _wnd) : base(_wnd) { }

        protected override void _onShowWnd() { }
        protected override void _onHideWnd() { }
        protected override void _onReset() { }
        protected override void _onDiscard()
        {
            removeDelegate = null;
            fillDelegate = null;
        }
        protected override void _onWndInitDone()
        {
            if (null == wnd)
            {
                return;
            }
            // Both lambdas check the delegate on each click, so delegates set after init still
            // take effect.
            ALUGUICommon.combineBtnClick(wnd.btnRemove, (GameObject _go) => { if (null != removeDelegate) removeDelegate(_m_iSlotIdx); });
            ALUGUICommon.combineBtnClick(wnd.btnFill, (GameObject _go) => { if (null != fillDelegate) fillDelegate(_m_iSlotIdx); });
        }

        public void setSlot(int _slotIdx, WCGQuickMessageRefObj _messageRef, bool _isEdit)
        {
            _m_iSlotIdx = _slotIdx;
            if (null == wnd)
            {
                return;
            }
            ALUGUICommon.setLabelTxt(wnd.txtMessage, null == _messageRef ? string.Empty : WCGSingleton<WCGTextTranslate>.instance.getLanguage(_messageRef.message_text));
            // Remove shows only in EDIT on a filled slot; fill shows on every slot in EDIT, empty
            // or not.
            ALUGUICommon.setGameObjEnable(wnd.btnRemove, _isEdit && null != _messageRef);
            ALUGUICommon.setGameObjEnable(wnd.btnFill, _isEdit);
        }
    }

    private class WCGGGUIWndSelectedQuickMessageGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoSelectedQuickMessageItem, WCGGGUIMonoSelectedQuickMessageGrid, WCGGGUIWndSelectedQuickMessageItem>
    {
        /// <summary>
        /// Every item made by _createItemWnd is appended here, so its position matches the slot
        /// index it is shown for.
        /// </summary>
        private List<WCGGGUIWndSelectedQuickMessageItem> _m_lItemList = new List<WCGGGUIWndSelectedQuickMessageItem>();
        public System.Action<int> removeDelegate;
        public System.Action<int> fillDelegate;

        public WCGGGUIWndSelectedQuickMessageGrid(WCGGGUIMonoSelectedQuickMessageGrid _containerMono) : base(_containerMono) { }

        protected override WCGGGUIWndSelectedQuickMessageItem _createItemWnd(WCGGGUIMonoSelectedQuickMessageItem _itemMono)
        {
            WCGGGUIWndSelectedQuickMessageItem item = new WCGGGUIWndSelectedQuickMessageItem(_itemMono);
            // Forwarded through lambdas that read the grid's delegate when clicked, so the window
            // can set it after items exist.
            item.removeDelegate = (int _idx) => { if (null != removeDelegate) removeDelegate(_idx); };
            item.fillDelegate = (int _idx) => { if (null != fillDelegate) fillDelegate(_idx); };
            _m_lItemList.Add(item);
            return item;
        }

        protected override void _onShowWnd() { }
        protected override void _onHideWnd() { }
        protected override void _onReset() { }
        protected override void _onDiscard()
        {
            _m_lItemList.Clear();
            removeDelegate = null;
            fillDelegate = null;
        }
        protected override void _onWndInitDone() { }

        public void setSlotList(List<WCGQuickMessageRefObj> _slotList, bool _isEdit)
        {
            // Items are created only as the list grows and are reused afterwards; if creation
            // fails, filling stops. With 4 slots and 6 items, items 0 to 3 show and items 4 and 5
            // hide.
            for (int i = 0; i < _slotList.Count; ++i)
            {
                if (i >= _m_lItemList.Count && null == addItemWnd())
                {
                    return;
                }
                _m_lItemList[i].showWnd();
                _m_lItemList[i].setSlot(i, _slotList[i], _isEdit);
            }
            // Items beyond the list are hidden rather than removed, ready for a longer list.
            for (int i = _slotList.Count; i < _m_lItemList.Count; ++i)
            {
                _m_lItemList[i].hideWnd();
            }
        }
    }

    /// <summary>
    /// The messages of one type to choose from.
    /// </summary>
    private class WCGGGUIWndEditQuickMessageGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonSelectButton, WCGGGUIMonoCommonSelectButtonGrid, WCGGGUIWndQuickMessageItem>
    {
        private List<WCGGGUIWndQuickMessageItem> _m_lItemList = new List<WCGGGUIWndQuickMessageItem>();
        public System.Action<WCGQuickMessageRefObj> clickDelegate;

        public WCGGGUIWndEditQuickMessageGrid(WCGGGUIMonoCommonSelectButtonGrid _containerMono) : base(_containerMono) { }

        protected override WCGGGUIWndQuickMessageItem _createItemWnd(WCGGGUIMonoCommonSelectButton _itemMono)
        {
            WCGGGUIWndQuickMessageItem item = new WCGGGUIWndQuickMessageItem(_itemMono);
            // Passes on the clicked item's message, not the item.
            item.clickSelectDelegate += (WCGGGUIWndQuickMessageItem _item) => { if (null != clickDelegate) clickDelegate(_item.messageRef); };
            _m_lItemList.Add(item);
            return item;
        }

        protected override void _onShowWnd() { }
        protected override void _onHideWnd() { }
        protected override void _onReset() { }
        protected override void _onDiscard()
        {
            _m_lItemList.Clear();
            clickDelegate = null;
        }
        protected override void _onWndInitDone() { }

        public void setMessageList(List<WCGQuickMessageRefObj> _messageList)
        {
            // Same grow-and-reuse pattern as the slot grid; the list must not be null.
            for (int i = 0; i < _messageList.Count; ++i)
            {
                if (i >= _m_lItemList.Count && null == addItemWnd())
                {
                    return;
                }
                _m_lItemList[i].showWnd();
                _m_lItemList[i].setMessageItem(_messageList[i]);
            }
            for (int i = _messageList.Count; i < _m_lItemList.Count; ++i)
            {
                _m_lItemList[i].hideWnd();
            }
        }
    }

    private static WCGGGUIWndEditQuickMessage _g_instance = new WCGGGUIWndEditQuickMessage();

    private List<WCGGGUIWndEditQuickMessageTab> _m_lTabList;
    private WCGGGUIWndEditQuickMessageTab _m_wSelectTab;
    private WCGGGUIWndSelectedQuickMessageGrid _m_wSelectedGrid;
    private WCGGGUIWndEditQuickMessageGrid _m_wMessageGrid;

    /// <summary>
    /// NORMAL or EDIT; remove, fill and message taps act only in EDIT.
    /// </summary>
    private EWCGEditQuickMessageState _m_eState = EWCGEditQuickMessageState.NORMAL;
    // The slots being edited, and the slot the next tapped message goes to (-1: the first empty).
    private List<WCGQuickMessageRefObj> _m_lEditSlotList = new List<WCGQuickMessageRefObj>();
    private int _m_iFillSlotIdx = -1;

    protected WCGGGUIWndEditQuickMessage() : base(EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGGUIWndEditQuickMessage instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndEditQuickMessage();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoEditQuickMessage.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoEditQuickMessage.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
        // Registered on each showing and removed on hiding, so list changes redraw the slots only
        // while the window is open.
        WinMsg.RegisterMsg(WinMsgType.SELECTED_QUICK_MESSAGE_CHANGE, _onSelectedQuickMessageChg);

        if (null != _m_wSelectedGrid) _m_wSelectedGrid.showWnd();
        if (null != _m_wMessageGrid) _m_wMessageGrid.showWnd();

        // The first tab is picked only the first time; later showings keep the tab and the message
        // list already loaded.
        if (null == _m_wSelectTab && null != _m_lTabList && _m_lTabList.Count > 0)
        {
            _onSelectTab(_m_lTabList[0]);
        }
        // Each showing opens in NORMAL with a fresh copy of the manager's list.
        _chgState(EWCGEditQuickMessageState.NORMAL);
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.SELECTED_QUICK_MESSAGE_CHANGE, _onSelectedQuickMessageChg);
    }

    protected override void _onReset()
    {
        if (null != _m_lTabList)
        {
            for (int i = 0; i < _m_lTabList.Count; ++i)
            {
                _m_lTabList[i].resetWnd();
            }
        }
        _m_wSelectTab = null;
        if (null != _m_wSelectedGrid) _m_wSelectedGrid.resetWnd();
        if (null != _m_wMessageGrid) _m_wMessageGrid.resetWnd();
        _m_lEditSlotList.Clear();
        _m_iFillSlotIdx = -1;
    }

    protected override void _onDiscard()
    {
        if (null != _m_lTabList)
        {
            for (int i = 0; i < _m_lTabList.Count; ++i)
            {
                _m_lTabList[i].discard();
            }
            _m_lTabList.Clear();
        }
        _m_lTabList = null;
        _m_wSelectTab = null;
        if (null != _m_wSelectedGrid) _m_wSelectedGrid.discard();
        _m_wSelectedGrid = null;
        if (null != _m_wMessageGrid) _m_wMessageGrid.discard();
        _m_wMessageGrid = null;
        _m_lEditSlotList.Clear();
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        // Built even when the view has no tabs, so other methods see an empty list rather than
        // null until discard.
        _m_lTabList = new List<WCGGGUIWndEditQuickMessageTab>();
        if (null != wnd.monoTabList)
        {
            WCGGGUIEditQuickMessageTabMono tabMono = null;
            WCGGGUIWndEditQuickMessageTab tab = null;
            for (int i = 0; i < wnd.monoTabList.Count; ++i)
            {
                tabMono = wnd.monoTabList[i];
                // Entries without a tab view are skipped, so tab positions need not match the
                // view's list.
                if (null == tabMono || null == tabMono.monoTab) continue;
                tab = new WCGGGUIWndEditQuickMessageTab(tabMono.monoTab, tabMono.type);
                tab.clickSelectDelegate = _onSelectTab;
                _m_lTabList.Add(tab);
            }
        }

        if (null != wnd.monoSelectedGrid)
        {
            _m_wSelectedGrid = new WCGGGUIWndSelectedQuickMessageGrid(wnd.monoSelectedGrid);
            _m_wSelectedGrid.removeDelegate = _onRemoveSlot;
            // The fill button only picks the slot; the next message tap uses that pick.
            _m_wSelectedGrid.fillDelegate = _onPickSlot;
        }
        if (null != wnd.monoQuickMessageGrid)
        {
            _m_wMessageGrid = new WCGGGUIWndEditQuickMessageGrid(wnd.monoQuickMessageGrid);
            _m_wMessageGrid.clickDelegate = _onClickMessage;
        }

        ALUGUICommon.combineBtnClick(wnd.btnReturn, _onClickReturnBtn);
        ALUGUICommon.combineBtnClick(wnd.btnReset, _onClickResetBtn);
        ALUGUICommon.combineBtnClick(wnd.btnChange, _onClickChangeBtn);
        ALUGUICommon.combineBtnClick(wnd.btnCancel, _onClickCancelBtn);
        ALUGUICommon.combineBtnClick(wnd.btnConfirm, _onClickConfirmBtn);
    }

    //------------------------------------------------------------------------------------------------------------------------
    private void _chgState(EWCGEditQuickMessageState _state)
    {
        _m_eState = _state;
        // Both states start from the slots the player has now.
        _m_lEditSlotList.Clear();
        _m_lEditSlotList.AddRange(WCGSingleton<WCGBattleCommunicationMgr>.instance.quickMessageList);
        // A pick made before the change is dropped.
        _m_iFillSlotIdx = -1;

        if (null != wnd)
        {
            bool isEdit = _state == EWCGEditQuickMessageState.EDIT;
            // Reset and change show in NORMAL; cancel and confirm show in EDIT.
            ALUGUICommon.setGameObjEnable(wnd.btnReset, !isEdit);
            ALUGUICommon.setGameObjEnable(wnd.btnChange, !isEdit);
            ALUGUICommon.setGameObjEnable(wnd.btnCancel, isEdit);
            ALUGUICommon.setGameObjEnable(wnd.btnConfirm, isEdit);
        }
        _refreshSlots();
    }

    private void _refreshSlots()
    {
        if (null != _m_wSelectedGrid)
        {
            _m_wSelectedGrid.setSlotList(_m_lEditSlotList, _m_eState == EWCGEditQuickMessageState.EDIT);
        }
    }

    private void _onSelectTab(WCGGGUIWndEditQuickMessageTab _tab)
    {
        // Clicking the selected tab again does nothing, so its list is not reloaded.
        if (null == _tab || _tab == _m_wSelectTab)
        {
            return;
        }
        if (null != _m_wSelectTab) _m_wSelectTab.setSelected(false);
        _m_wSelectTab = _tab;
        _m_wSelectTab.setSelected(true);

        if (null != _m_wMessageGrid)
        {
            // Replaces the message list with the tab's type; a tab change affects only this list,
            // never the slots.
            _m_wMessageGrid.setMessageList(WCGSingleton<WCGBattleCommunicationMgr>.instance.getQuickMessageRefList(_tab.type));
        }
    }

    private void _onRemoveSlot(int _slotIdx)
    {
        // Out-of-range indices are ignored; the slot becomes empty but keeps its place, so later
        // slots keep their positions.
        if (_m_eState != EWCGEditQuickMessageState.EDIT || _slotIdx < 0 || _slotIdx >= _m_lEditSlotList.Count)
        {
            return;
        }
        _m_lEditSlotList[_slotIdx] = null;
        _refreshSlots();
    }

    private void _onPickSlot(int _slotIdx)
    {
        if (_m_eState != EWCGEditQuickMessageState.EDIT)
        {
            return;
        }
        // The index is not checked here; _onClickMessage ignores it when out of range and falls
        // back to the first empty slot.
        _m_iFillSlotIdx = _slotIdx;
    }

    private void _onClickMessage(WCGQuickMessageRefObj _messageRef)
    {
        if (_m_eState != EWCGEditQuickMessageState.EDIT || null == _messageRef)
        {
            return;
        }

        // A message already chosen is not chosen twice.
        if (_m_lEditSlotList.Contains(_messageRef))
        {
            return;
        }

        // With slots [A, null, B, null] and no pick, the message goes to index 1; with slot 2
        // picked, B is replaced even though the slot is filled. With no empty slot and no valid
        // pick, the tap is ignored.
        int slotIdx = _m_iFillSlotIdx >= 0 && _m_iFillSlotIdx < _m_lEditSlotList.Count ? _m_iFillSlotIdx : _m_lEditSlotList.IndexOf(null);
        if (slotIdx < 0)
        {
            return;
        }
        _m_lEditSlotList[slotIdx] = _messageRef;
        // A pick serves one message only; the next tap goes to the first empty slot again.
        _m_iFillSlotIdx = -1;
        _refreshSlots();
    }

    private void _onClickReturnBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    private void _onClickResetBtn(GameObject _go)
    {
        // The manager restores the defaults; this handler does not redraw the slots itself.
        WCGSingleton<WCGBattleCommunicationMgr>.instance.resetSelected();
    }

    private void _onClickChangeBtn(GameObject _go)
    {
        // Entering EDIT starts from a copy refilled from the manager's list.
        _chgState(EWCGEditQuickMessageState.EDIT);
    }

    private void _onClickCancelBtn(GameObject _go)
    {
        // Cancel refills the copy from the manager, dropping every unsent change.
        _chgState(EWCGEditQuickMessageState.NORMAL);
    }

    /// <summary>
    /// Sends the chosen messages in slot order; the slots show them once the server confirms.
    /// </summary>
    private void _onClickConfirmBtn(GameObject _go)
    {
        // Empty slots are skipped, so slots [A, null, B] send two ids, A's then B's.
        List<long> idList = new List<long>();
        for (int i = 0; i < _m_lEditSlotList.Count; ++i)
        {
            if (null != _m_lEditSlotList[i])
            {
                idList.Add(_m_lEditSlotList[i].id);
            }
        }
        WCGSingleton<WCGBattleCommunicationMgr>.instance.reqChangeBattleQuickMessageList(idList);
        // Back in NORMAL, the copy is refilled from the manager, which shows the new list only
        // after the server confirms it.
        _chgState(EWCGEditQuickMessageState.NORMAL);
    }

    private void _onSelectedQuickMessageChg(params object[] _objs)
    {
        // Any change to the chosen list, even during EDIT, ends editing and drops the unsent
        // edits.
        _chgState(EWCGEditQuickMessageState.NORMAL);
    }
}
