/*
 * Builds and fills the list of players that can be invited to a team, grouped by invite type:
 * friends, guild members or recent game partners. A refresh records the type, picks or receives
 * the source list, and stores the total and online counts for the online/total label. It then
 * either hides the title and count and resets every row when the list is empty, or binds each
 * entry to a pooled row item. Rows are created on demand and kept in _m_lFriendItemList across
 * refreshes, with their click handlers wired once so clicks from any row reach the grid's own
 * delegates. Refreshes run only while the window exists and is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndFriendInviteListGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoFriendInviteListGridItem, WCGGGUIMonoFriendInviteListGrid, WCGGGUIWndFriendInviteListGridItem>
{
    /// <summary>
    /// Row pool indexed like the last shown list; rows past its end are reset, not removed.
    /// </summary>
    private List<WCGGGUIWndFriendInviteListGridItem> _m_lFriendItemList;

    /// <summary>
    /// _m_iOnlineNum and _m_iAmount are the online and total counts from the latest refresh, read
    /// by _refreshOnlineInfo.
    /// </summary>
    private int _m_iOnlineNum;
    private int _m_iAmount;

    /// <summary>
    /// Type of the latest refresh; it selects which per-type empty-state display _refreshOnlineInfo
    /// updates.
    /// </summary>
    private EWCGInviteFriendType _m_eFriendInviteType;

    private System.Action<WCGOtherPlayerInfo> _m_dClickInviteBtnDelegate;

    public System.Action<WCGOtherPlayerInfo, EWCGAppLoginPlatformType> clickPlatformInviteDelegate;

    public WCGGGUIWndFriendInviteListGrid(WCGGGUIMonoFriendInviteListGrid _containerMono)
        : base(_containerMono)
    {
        _m_dClickInviteBtnDelegate = null;
        clickPlatformInviteDelegate = null;
    }

    public System.Action<WCGOtherPlayerInfo> ClickInviteBtnDelegate
    {
        get { return _m_dClickInviteBtnDelegate; }
        set { _m_dClickInviteBtnDelegate = value; }
    }

    protected override WCGGGUIWndFriendInviteListGridItem _createItemWnd(WCGGGUIMonoFriendInviteListGridItem _itemMono)
    {
        return new WCGGGUIWndFriendInviteListGridItem(_itemMono);
    }

    protected override void _onDiscard()
    {
        _m_lFriendItemList = null;
        _m_dClickInviteBtnDelegate = null;
        clickPlatformInviteDelegate = null;
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        _m_lFriendItemList = new List<WCGGGUIWndFriendInviteListGridItem>();

        _resetAllNotHaveInviteShow();

        _m_eFriendInviteType = EWCGInviteFriendType.NONE;
    }

    private void _onClickInviteBtn(WCGOtherPlayerInfo _friendInfo)
    {
        if (_m_dClickInviteBtnDelegate != null)
        {
            _m_dClickInviteBtnDelegate(_friendInfo);
        }
    }

    private void _onClickPlatformInviteBtn(WCGOtherPlayerInfo _friendInfo, EWCGAppLoginPlatformType _platformType)
    {
        if (clickPlatformInviteDelegate != null)
        {
            clickPlatformInviteDelegate(_friendInfo, _platformType);
        }
    }

     /// <summary>
     /// Bubble-sorts the list returned by the friend manager into ascending uId order by swapping
     /// adjacent pairs, and returns that same list object; each pass i leaves the largest remaining
     /// uId at position Count - i - 1.
     /// </summary>
     private List<LANRARIAFriendInfo> _sortByID() 
     {
        List<LANRARIAFriendInfo> list = WCGSingleton<WCGFriendMgr>.instance.friendList;

        LANRARIAFriendInfo tempLeft = null;
        LANRARIAFriendInfo tempRight = null;

        for (int i = 0; i < list.Count; i++)
        {
            for (int j = 0; j < list.Count - i - 1; j++)
            {
                tempLeft = list[j];
                tempRight = list[j + 1];

                if (tempLeft.uId > tempRight.uId)
                {
                    list[j] = tempRight;
                    list[j + 1] = tempLeft;
                }
            }
        }
        return list;
     }

     private List<WCGOtherPlayerInfo> _getGuildMemberList()
     {
         List<WCGOtherPlayerInfo> _res = new List<WCGOtherPlayerInfo>();
         if (WCGSingleton<WCGGuildMgr>.instance.guild != null)
         {
             var memberList = WCGSingleton<WCGGuildMgr>.instance.guild.memberList;
             // The member list is sorted with its default ordering before filtering; null entries
             // and the local player, matched by UID, are skipped.
             memberList.Sort();
             foreach (WCGGuildMemberInfo memberInfo in memberList)
             {
                 if (memberInfo != null && memberInfo.uId != WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
                 {
                    _res.Add(memberInfo);
                 }
             }
         }
         return _res;
     }

     private List<WCGOtherPlayerInfo> _getRecentGameList()
     {
         // The request is sent first, then recentGameList is read as it stands at that moment and
         // filtered to drop null entries and the local player.
         WCGSingleton<LANRARIARecentGameMgr>.instance.reqRecentGameList();

         List<WCGOtherPlayerInfo> _res = new List<WCGOtherPlayerInfo>();
         List<LANRARIARecentGameInfo> recentList = WCGSingleton<LANRARIARecentGameMgr>.instance.recentGameList;
         foreach (var recent in recentList)
         {
             if (recent != null && recent.uId != WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
             {
                 _res.Add(recent);
             }
         }

         return _res;
     }

     /// <summary>
     /// Orders friends as online idle, then online confirming, then the rest of the online ones,
     /// then offline, each group keeping ascending uId from _sortByID. The idle and confirming
     /// lists are subsets of onlineList, so the Contains checks keep those players from being added
     /// twice. Example: uIds 3 offline, 5 idle, 7 online in another state and 9 confirming give 5,
     /// 9, 7, 3.
     /// </summary>
     private List<WCGOtherPlayerInfo> _getFriendList()
     {
        List<LANRARIAFriendInfo> sortList = _sortByID();

        List<LANRARIAFriendInfo> offLineList = sortList.FindAll(info => !info.isOnline);

        List<LANRARIAFriendInfo> onlineList = sortList.FindAll(info => info.isOnline);

        List<LANRARIAFriendInfo> idleList = onlineList.FindAll(info => info.userState == EWCGUserState.IDLE);

        List<LANRARIAFriendInfo> confirmingList = onlineList.FindAll(info => info.userState == EWCGUserState.CONFIRMING);

        List<WCGOtherPlayerInfo> _res = new List<WCGOtherPlayerInfo>();

        for (int i = 0; i < idleList.Count; i++)
        {
            if (!_res.Contains(idleList[i]))
            {
                _res.Add(idleList[i]);
            }
        }

        for (int j = 0; j < confirmingList.Count; j++)
        {
            if (!_res.Contains(confirmingList[j]))
            {
                _res.Add(confirmingList[j]);
            }
        }

        for (int n = 0; n < onlineList.Count; n++)
        {
            if (!_res.Contains(onlineList[n]))
            {
                _res.Add(onlineList[n]);
            }
        }

        for (int h = 0; h < offLineList.Count; h++)
        {
            if (!_res.Contains(offLineList[h]))
            {
                _res.Add(offLineList[h]);
            }
        }

        return _res;
     }

     /// <summary>
     /// Shows a caller-supplied recent game list instead of one fetched by type; returns false when
     /// the window is absent or hidden or the list is null or empty, and true once rows are shown.
     /// </summary>
     public bool refreshInviteTarListForRecentGame(List<LANRARIARecentGameInfo> _recentGameRefList, EWCGInviteFriendType _inviteType)
     {
         if ((null == wnd) || (!isShow))
         {
             return false;
         }

         if (_recentGameRefList == null)
         {
             return false;
         }

         // The previous empty-state display is cleared before the new type is stored, so only the
         // current type's display is then set by _refreshOnlineInfo.
         _resetAllNotHaveInviteShow();
         _m_eFriendInviteType = _inviteType;

         List<WCGOtherPlayerInfo> ppList = new List<WCGOtherPlayerInfo>();

         for (int i =0; i < _recentGameRefList.Count; i++)
         {
             ppList.Add(_recentGameRefList[i]);
         }

         // Counts are taken before the empty check so the label still reads 0/0 when there are no
         // entries.
         _m_iAmount = ppList.Count;

         List<WCGOtherPlayerInfo> onlineList = ppList.FindAll(info => info.isOnline);

         _m_iOnlineNum = onlineList.Count;

         _refreshOnlineInfo();

         if (ppList == null || ppList.Count == 0)
         {
             _setCanHaveInviteFriendShow(false);
             _resetAllCurItem();
             return false;
         }

         _setCanHaveInviteFriendShow(ppList.Count != 0);

         _setInvitedItemShow(ppList, _inviteType);

         showWnd();

         return ppList.Count != 0;
     }

     private void _resetAllNotHaveInviteShow()
     {
         if (wnd != null)
         {
             wnd.resetAllInviteShow();
         }
     }

    /// <summary>
    /// Same flow as refreshInviteTarListForRecentGame, but the list comes from
    /// _getInvitePPListWithType.
    /// </summary>
    public bool refreshInviteTarList(EWCGInviteFriendType _inviteType)
     {
         if ((null == wnd) || (!isShow))
         {
             return false;
         }

        _resetAllNotHaveInviteShow();

        _m_eFriendInviteType = _inviteType;

         List<WCGOtherPlayerInfo> ppList = _getInvitePPListWithType(_inviteType);
        _m_iAmount = ppList.Count;

        List<WCGOtherPlayerInfo> onlineList = ppList.FindAll(info => info.isOnline);

        _m_iOnlineNum = onlineList.Count;

        _refreshOnlineInfo();

         if (ppList == null || ppList.Count == 0)
         {
             _setCanHaveInviteFriendShow(false);
             _resetAllCurItem();
             return false;
         }

          _setCanHaveInviteFriendShow(ppList.Count != 0);

         _setInvitedItemShow(ppList, _inviteType);

         showWnd();

         return ppList.Count != 0;    
     }

    /// <summary>
    /// Called with a player's uId when that player's invite cooldown ends; only rows currently
    /// shown for that uId redraw their invite button.
    /// </summary>
    public void onOtherPlayerTeamInviteCDDone(long _uId)
    {
        foreach (WCGGGUIWndFriendInviteListGridItem gridItem in _m_lFriendItemList)
        {
            if (gridItem == null || !gridItem.isShow)
            {
                continue;
            }

            if (gridItem.playerInfo == null || gridItem.playerInfo.uId != _uId)
            {
                continue;
            }

            gridItem.refreshInviteButton();
        }
    }

    private void _resetAllCurItem()
    {
        if (_m_lFriendItemList == null)
        {
            return;
        }

        foreach (WCGGGUIWndFriendInviteListGridItem gridItem in _m_lFriendItemList)
        {
            if (gridItem == null)
            {
                continue;
            }

            gridItem.resetWnd();
        }
    }

    /// <summary>
    /// Hides both the count label and the list title when there is nobody to list.
    /// </summary>
    private void _setCanHaveInviteFriendShow(bool _haveFriend)
    {
        ALUGUICommon.setGameObjEnable(wnd.txtFriendOnlineInfo, _haveFriend);
        ALUGUICommon.setGameObjEnable(wnd.txtFriendTitle, _haveFriend);
    }

    /// <summary>
    /// Example: 5 entries with 2 online sets the label to 2/5 and turns the type's empty-state
    /// display off; 0 entries gives 0/0 and turns it on.
    /// </summary>
    private void _refreshOnlineInfo()
    {
        if (wnd != null)
        {
            WCGIniviteNotHaveShowForTypeData typeData = wnd.getDataForType(_m_eFriendInviteType);

            if (typeData != null)
            {
                typeData.setNotHaveShow(_m_iAmount <= 0);
            }
            
        }

        string onlineInfo = string.Format("{0}/{1}", _m_iOnlineNum, _m_iAmount);

        ALUGUICommon.setLabelTxt(wnd.txtFriendOnlineInfo, onlineInfo);
    }

     private void _setInvitedItemShow(List<WCGOtherPlayerInfo> _tarShowList, EWCGInviteFriendType _inviteType)
     {
         if (_m_lFriendItemList == null || _tarShowList == null)
         {
             return;
         }

         // Row i shows entry i. When the list is longer than the pool, a new row comes from
         // addItemWnd, gets the grid's handlers once and joins the pool; existing rows are reused
         // with their handlers intact. A null row from addItemWnd skips that entry.
         for (int i = 0; i < _tarShowList.Count; i++)
         {
             WCGOtherPlayerInfo info = _tarShowList[i];

             WCGGGUIWndFriendInviteListGridItem _curWnd;

             if (i >= _m_lFriendItemList.Count)
             {
                 _curWnd = addItemWnd();

                 if (_curWnd == null)
                 {
                     continue;
                 }

                 _curWnd.ClickInviteBtnDelegate += _onClickInviteBtn;
                 _curWnd.clickPlatformInviteBtnDelegate += _onClickPlatformInviteBtn;

                 _m_lFriendItemList.Add(_curWnd);
             }
             else
             {
                 _curWnd = _m_lFriendItemList[i];
             }

             _curWnd.refreshFriendInfo(info, _inviteType);

             _curWnd.showWnd();
         }

         // Rows left over from a longer earlier list are reset.
         for (int i = _tarShowList.Count; i < _m_lFriendItemList.Count; i++)
         {
             _m_lFriendItemList[i].resetWnd();
         }
     }

     /// <summary>
     /// FRIEND and GUILD map to their own sources; every other type, NONE included, falls back to
     /// the recent game list.
     /// </summary>
     private List<WCGOtherPlayerInfo> _getInvitePPListWithType(EWCGInviteFriendType _inviteFriendType)
     {
         if (_inviteFriendType == EWCGInviteFriendType.FRIEND)
         {
             return _getFriendList();
         }
         else if (_inviteFriendType == EWCGInviteFriendType.GUILD)
         {
             return _getGuildMemberList();
         }
         else
         {
             return _getRecentGameList();
         }
     }
}
