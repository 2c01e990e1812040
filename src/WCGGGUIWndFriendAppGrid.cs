/*
 * Lists pending friend applications, reusing item views by index. refreshWindow walks the friend
 * manager's application list, creating and wiring items only when more are needed and hiding any
 * extras rather than removing them. Refuse and agree clicks become requests to the friend manager;
 * agree first checks the friend cap and whether the player is already a friend. Removing a single
 * application plays the item's delete animation and only then removes the view from the container
 * and the list.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndFriendAppGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoFriendAppItem, WCGGGUIMonoFriendAppGrid, WCGGGUIWndFriendAppItem>
{
    /// <summary>
    /// Index i holds the view for appList[i]; the list can be longer than appList, and the extra
    /// entries stay hidden.
    /// </summary>
    protected List<WCGGGUIWndFriendAppItem> _m_lItemList;

    /// <summary>
    /// Scratch field shared by refreshWindow and onRemoveApp.
    /// </summary>
    protected WCGGGUIWndFriendAppItem tempWndItem;

    public WCGGGUIWndFriendAppGrid(WCGGGUIMonoFriendAppGrid _wnd) : base(_wnd)
    {
    }

    //创建具体item
    protected override WCGGGUIWndFriendAppItem _createItemWnd(WCGGGUIMonoFriendAppItem _itemMono)
    {
        return new WCGGGUIWndFriendAppItem(_itemMono);
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onDiscard()
    {
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        // The list is created only here, so refreshWindow must not run before init.
        _m_lItemList = new List<WCGGGUIWndFriendAppItem>();
    }

    public void refreshWindow()
    {
        List<LANRARIAFriendApp> _appDataList = WCGSingleton<WCGFriendMgr>.instance.appList;
        LANRARIAFriendApp _appInfo;
        int i = 0;
        for (i = 0; i < _appDataList.Count; i++)
        {
            _appInfo = _appDataList[i];
            // With 3 applications and 5 items, items 0 to 2 are reused and 3 to 4 are hidden; with
            // 6 applications, all 5 are reused and one is created and wired.
            if (i >= _m_lItemList.Count)
            {
                tempWndItem = addItemWnd();
                if (tempWndItem == null)
                {
                    // If creation fails, this application gets no view on this pass and the list
                    // does not grow.
                    continue;
                }
                tempWndItem.clickRefuse += _clickRefuse;
                tempWndItem.clickDetail += _clickDetail;
                tempWndItem.clickAgree += _clickAgree;
                _m_lItemList.Add(tempWndItem);
            }
            else
            {
                tempWndItem = _m_lItemList[i];
            }

            tempWndItem.showWnd();
            tempWndItem.setItem(_appInfo);
        }

        for (i = _appDataList.Count; i < _m_lItemList.Count; i++)
        {
            _m_lItemList[i].hideWnd();
        }
    }

    public void onAddNewApp(LANRARIAFriendApp _appData)
    {
        refreshWindow();
    }

    public void onRemoveApp(LANRARIAFriendApp _app)
    {
        if (_app == null)
        {
            return;
        }

        // The item is matched by the application's uid.
        tempWndItem = _m_lItemList.Find((WCGGGUIWndFriendAppItem appSubWnd) =>
        {
            return appSubWnd.appData != null && appSubWnd.appData.uId == _app.uId;
        });


        if (tempWndItem != null)
        {
            WCGGGUIWndFriendAppItem _removeItem = tempWndItem;
            // A local copy is captured, so the callback removes this item even if tempWndItem is
            // reassigned before the animation ends.
            _removeItem.playerDelectAnim(() => 
            {
                removeItemWnd(_removeItem);
                _m_lItemList.Remove(_removeItem);
            });
            
        }


    }

    void _clickRefuse(WCGGGUIWndFriendAppItem _wndItem)
    {
        if (_wndItem == null || _wndItem.appData == null)
        {
            return;
        }
        WCGSingleton<WCGFriendMgr>.instance.reqRefuseFriendApp(_wndItem.appData.uId);
    }

    void _clickDetail(WCGGGUIWndFriendAppItem _wndItem)
    {
        Debug.LogError("点击详情");

    }

    void _clickAgree(WCGGGUIWndFriendAppItem _wndItem)
    {
        if (_wndItem == null || _wndItem.appData == null)
        {
            return;
        }

        // Agree is blocked first at the friend cap, then when the applicant is already a friend;
        // each case shows a tip instead of sending a request.
        if (WCGSingleton<WCGFriendMgr>.instance.isFriendCountReachMax())
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*friend_count_reach_max"));
            return;
        }

        if (WCGSingleton<WCGFriendMgr>.instance.getFriend(_wndItem.appData.uId) != null)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*player_is_your_friend", _wndItem.appData.name));
            return;
        }

        WCGSingleton<WCGFriendMgr>.instance.reqAcceptFriendApp(_wndItem.appData.uId);
    }

}
