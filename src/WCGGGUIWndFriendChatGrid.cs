/*
 * Lists a friend's chat history as a column of pooled chat items. Items are not instantiated from
 * a template: _createItemWnd takes them from the friend window's pool, and both _discardItem and
 * _clear return them there. setChatList empties the grid, records the friend, then adds and fills
 * one item per non-null chat record in index order. Finally it scrolls to the bottom on the next
 * frame.
 */
using GarvaFen;
using System.Collections.Generic;

using UnityEngine;

public class WCGGGUIWndFriendChatGrid
    : _AWCGGGUIBasicSubWndContainer<
        WCGGGUIMonoFriendChatItem,
        WCGGGUIMonoFriendChatGrid,
        WCGGGUIWndFriendChatItem>
{
    /// <summary>
    /// Tracks every item this grid has filled, so _clear can return each one to the pool.
    /// </summary>
    private List<WCGGGUIWndFriendChatItem> _m_lItemGroupList;
    private LANRARIAFriendInfo _m_fiChatObj;
    

    public WCGGGUIWndFriendChatGrid(WCGGGUIMonoFriendChatGrid _continerMono)
        : base(_continerMono)
    {
        _m_fiChatObj = null;
    }

    public LANRARIAFriendInfo chatFriendInfo { get { return _m_fiChatObj; } }

    protected override WCGGGUIMonoFriendChatItem _instantiateItemMono(WCGGGUIMonoFriendChatItem _template)
    {
        // Returns null because item objects come from the pool in _createItemWnd, which ignores
        // its argument.
        return null;
    }

    protected override void _releaseItemMono(WCGGGUIMonoFriendChatItem _itemMono)
    {
    }

    protected override WCGGGUIWndFriendChatItem _createItemWnd(WCGGGUIMonoFriendChatItem _itemMono)
    {
        return WCGGGUIWndFriend.instance.popWCGGGUIWndFriendChatItem();
    }

    protected override void _discardItem(WCGGGUIWndFriendChatItem _itemWnd)
    {
        if (_itemWnd == null)
        {
            return;
        }

        WCGGGUIWndFriend.instance.pushWCGGGUIWndFriendChatItem(_itemWnd);
    }

    protected override void _onShowWnd()
    {}

    protected override void _onHideWnd()
    {}

    protected override void _onReset()
    {
        _m_lItemGroupList.Clear();
    }

    protected override void _onDiscard()
    {
        _clear();
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        // The list is created only when wnd exists, matching the wnd check that setChatList makes
        // before using it.
        _m_lItemGroupList = new List<WCGGGUIWndFriendChatItem>();
    }

    private void _clear()
    {
        if(_m_lItemGroupList != null)
        {
            WCGGGUIWndFriendChatItem _wChatItem = null;
            for (int i = 0; i < _m_lItemGroupList.Count; ++i)
                {
                _wChatItem = _m_lItemGroupList[i];
                if (_wChatItem == null)
                    continue;

                WCGGGUIWndFriend.instance.pushWCGGGUIWndFriendChatItem(_wChatItem);
            }

            _m_lItemGroupList.Clear();
        }

        _m_fiChatObj = null;
    }

    public void setChatList(LANRARIAFriendInfo _friend)
    {
        if (null == wnd)
        {
            return;
        }

        // Returns the previous friend's items to the pool before the new history is drawn.
        _clear();

        _m_fiChatObj = _friend;

        if(_friend == null)
        {
            return;
        }

        WCGFriendChatInfo _chatInfo = null;
        WCGGGUIWndFriendChatItem _newContentItem = null;

        for(int i = 0; i < _friend.chatInfoCount; ++i)
        {
            _chatInfo = _friend.getFriendChatInfoByIndex(i);
            if(_chatInfo == null)
                continue;

            _newContentItem = addItemWnd();
            // An item that fails to be created is logged with its content and skipped; the rest of
            // the history is still shown.
            if(_newContentItem == null)
            {
                Debug.LogError("newContentItem == null,  content:   " + _chatInfo.content);
                continue;
            }
            _m_lItemGroupList.Add(_newContentItem);
            _newContentItem.setChatConent(_chatInfo);
        }

        // Deferred one frame so the scroll happens after every item of the history has been added
        // and filled.
        ALMonoTaskMgr.instance.addNextFrameTask(
            ALCommonActionMonoTask.createCommonActionTask(() =>
            {
                moveToBottom();
            }
            )
        );
    }
}
