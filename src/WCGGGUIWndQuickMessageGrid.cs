/*
 * A grid of quick message buttons that reuses its item windows the same way the face grid does.
 * setQuickMessageList shows and fills one item per message, creates items only past the current
 * count and hides the rest. Clicking an item sends its message id through the communication
 * manager, and if the send succeeds the top bar closes the communication window.
 */
using UnityEngine;
using System.Collections.Generic;

// 快捷消息列表
public class WCGGGUIWndQuickMessageGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonSelectButton, WCGGGUIMonoCommonSelectButtonGrid, WCGGGUIWndQuickMessageItem> {
    #region mono_member
    #endregion

    #region logic_member
    // 消息体列表
    private List<WCGGGUIWndQuickMessageItem> _m_lItemGroupList = null;
    // 被选中的消息体
    private WCGGGUIWndQuickMessageItem _m_wSelectItem = null;
    #endregion

    public WCGGGUIWndQuickMessageGrid(WCGGGUIMonoCommonSelectButtonGrid _containerMono) : base(_containerMono) {
        // Nothing in the code shown assigns this field again, so selectItem returns null.
        _m_wSelectItem = null;
    }

    public WCGGGUIWndQuickMessageItem selectItem { get { return _m_wSelectItem; } }

    /// <summary>
    /// A new message item window is wrapped around each item mono from the base container.
    /// </summary>
    protected override WCGGGUIWndQuickMessageItem _createItemWnd(WCGGGUIMonoCommonSelectButton _itemMono) {
        return new WCGGGUIWndQuickMessageItem(_itemMono);
    }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }
    protected override void _onReset() { }

    protected override void _onDiscard() { }

    protected override void _onWndInitDone() {
        if(wnd == null)
            return;

        // The item list exists only after init. setQuickMessageList relies on it being set.
        _m_lItemGroupList = new List<WCGGGUIWndQuickMessageItem>();
    }

    /// <summary>
    /// 设置快捷消息列表
    /// </summary>
    public void setQuickMessageList(List<WCGQuickMessageRefObj> _messageList) {
        // With no window or no list, the items currently shown stay as they are.
        if(wnd == null || _messageList == null) {
            return;
        }
        // 刷新逻辑主要目的是减少强制创建和销毁而消耗的性能
        WCGGGUIWndQuickMessageItem _itemWndSelectID = null;
        WCGQuickMessageRefObj _messageRef = null;

        int _i = 0;
        for(_i = 0; _i < _messageList.Count; ++_i) {
            _messageRef = _messageList[_i];
            // For example, with 5 existing items and 3 messages, 3 are refilled and 2 are hidden.
            // With 7 messages, 2 new items are created.
            if(_i >= _m_lItemGroupList.Count) {
                _itemWndSelectID = addItemWnd();
                if(_itemWndSelectID == null) {
                    continue;
                }
                _m_lItemGroupList.Add(_itemWndSelectID);
                // The click handler is added only when an item is created, so each item has one
                // subscription.
                _itemWndSelectID.clickSelectDelegate += _onClickSelectButton;
            } else {
                _itemWndSelectID = _m_lItemGroupList[_i];
            }
            _itemWndSelectID.showWnd();
            _itemWndSelectID.setMessageItem(_messageRef);
        }

        // 将不用的UI实例隐藏
        for(_i = _messageList.Count; _i < _m_lItemGroupList.Count; ++_i) {
            // Hidden items are kept so a later, longer list can reuse them.
            _m_lItemGroupList[_i].hideWnd();
		}
    }

    // 点击消息选项操作
    private void _onClickSelectButton(WCGGGUIWndQuickMessageItem _messageWndItem) {
        // Items without a message reference cannot be sent and are ignored.
        if(_messageWndItem == null || _messageWndItem.messageRef == null) {
            return;
        }

        // The window closes only when doSendQuickMessage returns true.
        if(WCGSingleton<WCGBattleCommunicationMgr>.instance.doSendQuickMessage(_messageWndItem.messageRef.id)) {
            // 发送成功
            WCGGGUIWndBattleTopBar.instance.autoCloseCommunicationWindow();
        }
    }
}
