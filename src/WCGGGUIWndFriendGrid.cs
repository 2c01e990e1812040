/*
 * Shows the friend list as a grid of reusable rows and keeps at most one selected friend.
 * refreshWindow sorts the manager's friend list and adds rows only when there are more friends
 * than rows, hooking the grid's handlers into each new row once. It then fills and shows the used
 * rows and hides the rest. The selection is stored as the friend data object and mapped back to a
 * row by reference. Selecting or deselecting updates the unread marks, tells the friend manager
 * the current chat friend and sends WinMsg events. _m_lItemList is created in _onWndInitDone and
 * set to null on discard, so the public methods must run between the two.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 好友窗口_GRID窗口
/// </summary>
public class WCGGGUIWndFriendGrid : _AWCGGGUIBasicSubWndContainer <WCGGGUIMonoFriendItem,WCGGGUIMonoFriendGrid,WCGGGUIWndFriendItem>{
    /// <summary>
    /// After refreshWindow, the filled rows show the sorted friends in order, and any rows beyond
    /// the friend count stay hidden for later reuse.
    /// </summary>
    protected   List<WCGGGUIWndFriendItem>  _m_lItemList;                           // Item 列表
    /// <summary>
    /// Compared by reference with row data, so a new info object for the same friend does not count
    /// as selected.
    /// </summary>
    private     LANRARIAFriendInfo   _m_fiSelectFirend;   // 选中的好友
    /// <summary>
    /// A scratch reference shared by refreshWindow and onFriendInfoChanged, not a lasting state.
    /// </summary>
    private     WCGGGUIWndFriendItem    tempWndItem;

    /// <summary>
    /// Increased on each lerpMoveToTop call, then passed to the new task and read back through a
    /// getter lambda. A task started earlier therefore holds a smaller serial than the current one.
    /// </summary>
    private long _m_lOpSerialize;
    
    public WCGGGUIWndFriendGrid(  WCGGGUIMonoFriendGrid _wnd ) : base( _wnd ) {}

    public LANRARIAFriendInfo    selectedFriend {
        get{ return _m_fiSelectFirend;}
    }

    public long opSerialize{
        get{return _m_lOpSerialize;}
    }

    protected override WCGGGUIWndFriendItem _createItemWnd( WCGGGUIMonoFriendItem _itemMono ) {
        return new WCGGGUIWndFriendItem(_itemMono);
    }

    protected override void _onShowWnd() {
    }

    protected override void _onHideWnd() {
    }
    
    protected override void _onReset() {
        // Rows are reset and dropped from the list, but not discarded. Since the list is then
        // empty, disSelectFriend finds no row and only updates the state, the manager and the
        // message.
        if( _m_lItemList != null ) {
            WCGGGUIWndFriendItem itemWnd = null;
            for( int i=0 ; i<_m_lItemList.Count ; ++i ) {
                itemWnd = _m_lItemList[i];

                if( itemWnd == null ) {
                    continue;
                }
                itemWnd.resetWnd();
            }
            _m_lItemList.Clear();
        }
        disSelectFriend();
    }

    protected override void _onDiscard() {
        // After discard the list is null, so refreshWindow, onRemoveItem and the lookups must not
        // be called again.
        if( _m_lItemList != null ) {
            WCGGGUIWndFriendItem itemWnd = null;
            for( int i=0 ; i<_m_lItemList.Count ; ++i ) {
                itemWnd = _m_lItemList[i];
                if( itemWnd == null ) {
                    continue;
                }
                itemWnd.discard();
            }
            _m_lItemList.Clear();
            _m_lItemList = null;
        }
        disSelectFriend();
    }

    protected override void _onWndInitDone() {
        if( null == wnd ) {
            return;
        }
        _m_lItemList = new List<WCGGGUIWndFriendItem>();
        _m_fiSelectFirend = null;
    }

    /// <summary>
    /// 刷新窗口
    /// </summary>
    public void refreshWindow() {
        List<LANRARIAFriendInfo> friendList = WCGSingleton<WCGFriendMgr>.instance.friendList;
        // Sorts the manager's own list in place with LANRARIAFriendInfo's default ordering, so the
        // manager's order changes as well.
        friendList.Sort();
        LANRARIAFriendInfo fInfo;
        int i = 0;
        int j = 0;
        for( i=0 ; i<friendList.Count; ++i ) {
            fInfo = friendList[i];
            // Example: with 5 rows and 7 friends, rows 0 to 4 are reused and 2 rows are added.
            // With 3 friends, rows 3 and 4 are hidden by the loop below.
            if( i >= _m_lItemList.Count ) {
                tempWndItem = addItemWnd();
                // A friend whose row cannot be created is skipped and not counted in j, and the
                // next friend tries to add a row again.
                if( tempWndItem == null ) {
                    continue;
                }
                // Handlers are added only when a row is created, so reused rows never gain
                // duplicate subscriptions.
                tempWndItem.clickDelect += _clickDelect;
                tempWndItem.clickDetail += _clickDetail;
                tempWndItem.clickSelectDelegate += _clickSelectButton;
                _m_lItemList.Add( tempWndItem);
            } else {
                tempWndItem = _m_lItemList[i];
            }
            tempWndItem.showWnd();
            tempWndItem.setItem( fInfo);
            // The red mark shows the friend's current unread count on every refresh.
            tempWndItem.showRedTipNum(fInfo.unreadChatCnt);
            // The selection is restored by reference, so a friend that is still selected stays
            // highlighted after a refresh.
            tempWndItem.setSelected(_m_fiSelectFirend == fInfo);
            j++;
        }
        for( i=j ; i<_m_lItemList.Count; ++i ) {
            _m_lItemList[i].hideWnd();
        }
        // The no-friends mark is visible only when the friend list is empty.
        ALUGUICommon.setGameObjEnable(wnd.rectNonFriendMark,friendList.Count == 0);
    }

    /// <summary>
    /// 当请求删除好友的回调
    /// </summary>
    public void onRemoveItem( long _uId ) {
        WCGGGUIWndFriendItem item = null;
        for( int i=0 ; i<_m_lItemList.Count ; ++i ) {
            item = _m_lItemList[i];
            if( item == null || item.friendData == null ) {
                continue;
            }
            // Matches by uId. The row is taken out of this list and then removed from the
            // container, while the selection field is not touched here.
            if( item.friendData.uId == _uId ) {
                _m_lItemList.RemoveAt(i); 
                removeItemWnd( item);
            }
        }
    }

    /* 私有方法 ------------------------------------------*/
    /// <summary>
    /// 获取某个好友的Item
    /// </summary>
    private WCGGGUIWndFriendItem getFriendItem( LANRARIAFriendInfo _friend ) {
        WCGGGUIWndFriendItem item = null;
        for( int i=0 ; i<_m_lItemList.Count ; ++i ) {
            item = _m_lItemList[i];
            if( item == null || item.friendData == null ) {
                continue;
            }
            if( item.friendData == _friend ) {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 选择好友
    /// </summary>
    private void _setSelectFirend( WCGGGUIWndFriendItem _newItem ) {
        // Clicking the row of the friend already selected toggles it off and sends
        // ON_DIS_SELECT_FRIEND.
        if( _m_fiSelectFirend != null && _m_fiSelectFirend == _newItem.friendData ) {
            _newItem.setSelected( false);
            _m_fiSelectFirend = null;
            WinMsg.SendMsg( WinMsgType.ON_DIS_SELECT_FRIEND );
            return;
        }
        // When nothing is selected, getFriendItem(null) finds no row, because rows with null data
        // are skipped and others never equal null.
        WCGGGUIWndFriendItem    oldItem = getFriendItem( _m_fiSelectFirend);
        if( oldItem != null ) {
            oldItem.setSelected( false);
        }
        // The old row is already cleared at this point, but the selection field keeps its old
        // value.
        if( _newItem == null ) {
            return;
        }
        _newItem.setSelected( true );
        _m_fiSelectFirend = _newItem.friendData;
        // A row without data still becomes highlighted, but the chat count and the manager are
        // then left alone.
        if (_m_fiSelectFirend != null)
        {
            _m_fiSelectFirend.clearChatCnt();
            WCGSingleton<WCGFriendMgr>.instance.reqSetCurrentChatFriend(_m_fiSelectFirend.uId);
        }
        _newItem.showRedTipNum(0);
        // Zeroes the red mark and broadcasts the newly selected friend's data.
        WinMsg.SendMsg(WinMsgType.ON_SELECT_FRIEND, _newItem.friendData);
    }

    /// <summary>
    /// 取消选择任何好友
    /// </summary>
    public void disSelectFriend() {
        if( _m_fiSelectFirend == null ) {
            return;
        }
        // The row is looked up again by reference, and its highlight is cleared if it still
        // exists.
        WCGGGUIWndFriendItem    oldItem = getFriendItem( _m_fiSelectFirend);
        if( oldItem != null ) {
            oldItem.setSelected( false);
        }
        _m_fiSelectFirend = null;
        // On deselect the manager's current chat friend is set to 0.
        WCGSingleton<WCGFriendMgr>.instance.reqSetCurrentChatFriend(0);
        WinMsg.SendMsg( WinMsgType.ON_DIS_SELECT_FRIEND );
    }

    /// <summary>
    /// 设置好友操作模式
    /// </summary>
    public void setFriendOpMode( EWCGFriendGUIOpMode _opMode ) {
        WCGGGUIWndFriendItem item = null;
        for( int i=0 ; i<_m_lItemList.Count ; ++i ) {
            item = _m_lItemList[i];
            if( item == null ) {
                continue;
            }
            item.setOpMode( _opMode );
        }
        // Entering edit mode also drops the current selection.
        if( _opMode == EWCGFriendGUIOpMode.EDIT ) {
            disSelectFriend();
        }
    }

    /// <summary>
    /// 平滑移动到顶部
    /// </summary>
    public void lerpMoveToTop() {
        ++_m_lOpSerialize;
        // Animates scrollRect.verticalNormalizedPosition from its current value to 1.0f, which is
        // the top in Unity's ScrollRect, and writes each value back into the scroll rect. The
        // first lambda turns true once the view is gone or the grid is hidden. The serial getter
        // lets the task compare its own serial with the latest one.
        ALMonoTaskMgr.instance.addMonoTask( new WCGMonoTaskLerpFloatByTime( ()=>{ return wnd == null || isShow == false;}
            ,_m_lOpSerialize
            ,wnd.scrollRect.verticalNormalizedPosition
            ,1.0f
            ,0.3f
            ,( float nowNum )=>{ wnd.scrollRect.verticalNormalizedPosition = nowNum;} 
            ,()=>{ return (long)this._m_lOpSerialize;}
            ,null
            )
        );
    }

    /// <summary>
    /// 好友信息发生改变的回调
    /// </summary>
    public void onFriendInfoChanged( LANRARIAFriendInfo _friend ) {
        if( _friend == null ) {
            return;
        }
        // Matches by uId rather than by reference, so a new info object for the same friend still
        // updates its row. The row then holds the new object, while _m_fiSelectFirend may still
        // point to the old one.
        tempWndItem = _m_lItemList.Find((WCGGGUIWndFriendItem friendSubWnd) =>{
            return friendSubWnd.friendData != null && friendSubWnd.friendData.uId == _friend.uId;
        });
        if( tempWndItem != null ) {
            tempWndItem.setItem( _friend );
        }
    }

    /// <summary>
    /// 好友消息通知的回调
    /// </summary>
    public void onFriendChatNotify( LANRARIAFriendInfo _friend ) {
        if( _friend == null ) {
            return;
        }
        WCGGGUIWndFriendItem    item = getFriendItem( _friend );
        if( item == null ) {
            return;
        }
        // For the selected friend, the unread count is cleared and the red mark is hidden. For any
        // other friend the mark is set to 1, not to the real count.
        if( _friend == _m_fiSelectFirend ) {
            _m_fiSelectFirend.clearChatCnt();
            item.showRedTipNum(0);
        } else {
            item.showRedTipNum( 1 );
        }
    }

    /* 委托 ----------------------------------*/
    private void _clickDelect( WCGGGUIWndFriendItem _wndItem ) {
        if( null == _wndItem || null == _wndItem.friendData ) {
            return;
        }
        // Opens a two-button dialog; the delete request is sent only from the confirm action, and
        // cancel passes null.
        WCGPMesMgr.instance.showTwoBtnMes( WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*is_confirm_delect_friend",_wndItem.friendData.name), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancel"),null,WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*confirm"),()=>{
            WCGSingleton<WCGFriendMgr>.instance.reqDeleteFriend( _wndItem.friendData.uId);
        });
    }

    private void _clickDetail( WCGGGUIWndFriendItem _wndItem ) {
        // friendData is used without a null check, so this handler needs a row that has already
        // been filled.
        WCGSingleton<WCGOtherPlayerMgr>.instance.reqLookUpOtherPlayerInfo(_wndItem.friendData.uId,EWCGPlayerDetailsType.FRIEND);
    }

    private void _clickSelectButton( WCGGGUIWndFriendItem _wndItem ) {
        if( _wndItem == null ) {
            return;
        }
        _setSelectFirend( _wndItem );
    }

    public void enableScrollRect(bool _isEnbale)
    {
        // A missing view or scroll rect makes this call do nothing.
        if (null == wnd || null == wnd.scrollRect)
        {
            return;
        }
        wnd.scrollRect.enabled = _isEnbale;
    }
}
