/*
 * Builds the notice tab list in a container. Item wrappers are reused by index, new ones are added
 * from the container as the notice count grows, and surplus wrappers are hidden rather than
 * removed. Selection lives in _m_wSelectTab. A refresh clicks the first tab when nothing is
 * selected, otherwise it re-sends ON_SELECT_NOTICE for the current selection. A tab click moves
 * the selected flag and sends the same message with that tab's notice.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * Desc: Notice TabGrid
 * 
 * */

public class WCGGGUIWndNoticeTabGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoNoticeTabItem, WCGGGUIMonoNoticeTabGrid, WCGGGUIWndNoticeTabItem>
{
    /// <summary>
    /// Wrappers in creation order, reused across refreshes; index i normally shows notice i.
    /// </summary>
    List<WCGGGUIWndNoticeTabItem> _m_lTabItemList = null;
    WCGGGUIWndNoticeTabItem _m_wSelectTab = null;
    /// <summary>
    /// Replaced by the caller's list on each refresh, so _onReset and _onDiscard clear the caller's
    /// list.
    /// </summary>
    List<NoticeInfo> _m_lNoticeList = null;

    public WCGGGUIWndNoticeTabGrid(WCGGGUIMonoNoticeTabGrid _containerMono) : base(_containerMono)
    {
    }

    protected override WCGGGUIWndNoticeTabItem _createItemWnd(WCGGGUIMonoNoticeTabItem _itemMono)
    {
        return new WCGGGUIWndNoticeTabItem(_itemMono);
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if(_m_lTabItemList!=null)
        {
            _m_lTabItemList.Clear();
        }
        if(_m_lNoticeList != null)
        {
            _m_lNoticeList.Clear();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_lTabItemList != null)
        {
            _m_lTabItemList.Clear();
        }
        _m_lTabItemList = null;

        if (_m_lNoticeList != null)
        {
            _m_lNoticeList.Clear();
        }
        _m_lNoticeList = null;

    }

    protected override void _onWndInitDone()
    {
        if(wnd == null)
        {
            return;
        }

        _m_lTabItemList = new List<WCGGGUIWndNoticeTabItem>();

        _m_lNoticeList = new List<NoticeInfo>();
    }

        public void refreshWindow(List<NoticeInfo> _noticeList)
        {
        _m_lNoticeList = _noticeList;

        setTabList(_noticeList);

        // First-time selection goes through the tab's own click path, so it reaches setSelectTab
        // like a user click.
        if (_m_wSelectTab == null && _m_lTabItemList.Count>0)
        {
            _m_lTabItemList[0].clickSelectButton();
        }
        else
        {
            if( _m_wSelectTab != null)
            {
                WinMsg.SendMsg(WinMsgType.ON_SELECT_NOTICE, new object[]{ _m_wSelectTab.noticeInfo});
            }
        }  

    }

    //settab list
    void setTabList(List<NoticeInfo> _noticeList)
    {
        WCGGGUIWndNoticeTabItem tabItemWnd = null;
        NoticeInfo notice = null;
        int showTabNum = 0;
        for (int i = 0; i< _noticeList.Count;i++ )
        {
            notice = _noticeList[i];
            if(notice == null)
            {
                continue;
            }

            // The list grows only when a notice index has no wrapper yet.
            if(i>=_m_lTabItemList.Count)
            {
                tabItemWnd = addItemWnd();
                if(tabItemWnd == null)
                {
                    // If the container cannot supply an item, that notice is skipped.
                    continue;
                }
                _m_lTabItemList.Add(tabItemWnd);

            }
            else
            {
                tabItemWnd = _m_lTabItemList[i];
            }

            tabItemWnd.showWnd();
            tabItemWnd.setTabItem(notice);

            tabItemWnd.clickSelectDelegate += _onClickNoticeTab;

            showTabNum++;
        }

        // Wrappers past the shown count are hidden; for example, five wrappers and three non-null
        // notices hide wrappers 3 and 4.
        for (int i = showTabNum; i< _m_lTabItemList.Count;i++)
        {
            _m_lTabItemList[i].hideWnd();
        }

    }

    //set select tab
    void setSelectTab(WCGGGUIWndNoticeTabItem _tabItem)
    {
        // Reselecting the current tab is ignored, so no duplicate message is sent.
        if(_tabItem == null || _m_wSelectTab== _tabItem)
        {
            return;
        }

        if(_m_wSelectTab!=null)
        {
            _m_wSelectTab.setSelected(false);
        }
        _m_wSelectTab = _tabItem;
        if(_m_wSelectTab != null)
        {
            _m_wSelectTab.setSelected(true);

            //send win message
            WinMsg.SendMsg(WinMsgType.ON_SELECT_NOTICE, new object[]{ _m_wSelectTab.noticeInfo});
        }

    }

    protected void _onClickNoticeTab(WCGGGUIWndNoticeTabItem _tabItem)
    {
        if(_tabItem == null)
        {
            return;
        }

        setSelectTab(_tabItem);
    }


}
