/*
 * Runs a team-invite bar that lets the player invite others from a friend, guild or recent-game
 * list, by ID, through a platform-specific button, or by adding a robot to a slot. The caller
 * passes its callbacks and a target slot id through ShowFriendInviteListBar. Grid and button
 * clicks are forwarded to those callbacks, with the stored slot id appended. Tags pick the invite
 * type, and changing the type swaps which list-change messages are subscribed before the grid is
 * refreshed. Message handlers redraw the grid only while the bar is shown and only for the active
 * type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndFriendInviteListBar : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoFriendInviteListBar>
{
    /// <summary>
    /// Last view mode given to refreshView; it is overwritten on every call.
    /// </summary>
    protected EWcgFriendInviteViewType _m_eViewType;
    /// <summary>
    /// Starts at NONE so that the first real type chosen in _onWndInitDone passes the equality
    /// check in _chgInviteType and registers that type's messages.
    /// </summary>
    protected EWCGInviteFriendType _m_eInviteType = EWCGInviteFriendType.NONE;
    /// <summary>
    /// Slot id appended to every invite callback. It is -1 until refreshView sets it, and the open
    /// and close buttons set it back to -1.
    /// </summary>
    protected int _m_iInviteRobotSlotId = -1;

    protected WCGGGUIWndFriendInviteListGrid _m_wFriendInviteGrid;
    protected WCGGGUIWndFriendPlatformInviteBtn _m_wPlatformInviteBtnWnd;

    /// <summary>
    /// Callbacks supplied by ShowFriendInviteListBar, any of which may be null. The click handlers
    /// skip a null callback, except the by-ID handler, which passes its delegate into a queue node
    /// as it is.
    /// </summary>
    protected Action<WCGOtherPlayerInfo, int> _m_dInviteBtnDelegate;
    protected Action<long, int> _m_aInviteByIDDelegate;
    protected Action<WCGOtherPlayerInfo, EWCGAppLoginPlatformType, int> _m_dPlatformFriendInviteBtnDelegate;
    protected Action<int> _m_dInviteRobotBtnDelegate;

    /// <summary>
    /// Tag wrappers built from wnd.inviteTagList with null entries skipped, so list positions need
    /// not match the source list.
    /// </summary>
    protected List<WCGGGUIWndInviteTag> _m_lInviteTablist;
    public WCGGGUIWndFriendInviteListBar(WCGGGUIMonoFriendInviteListBar _wnd) : base(_wnd) { }
    /// <summary>
    /// Callbacks are cleared first, so grid clicks that arrive during teardown reach no caller.
    /// Child windows are then discarded and the list-message handlers removed.
    /// </summary>
    protected override void _onDiscard()
    {
        _m_dInviteBtnDelegate = null;
        _m_dPlatformFriendInviteBtnDelegate = null;
        _m_dInviteRobotBtnDelegate = null;
        _m_aInviteByIDDelegate = null;

        if (_m_wFriendInviteGrid != null)
        {
            _m_wFriendInviteGrid.discard();
        }
        _m_wFriendInviteGrid = null;

        if (_m_wPlatformInviteBtnWnd != null)
        {
            _m_wPlatformInviteBtnWnd.discard();
            _m_wPlatformInviteBtnWnd = null;
        }

        if (_m_lInviteTablist != null)
        {
            WCGGGUIWndInviteTag tWnd;
            for (int i = 0; i < _m_lInviteTablist.Count; ++i)
            {
                tWnd = _m_lInviteTablist[i];
                if (tWnd == null)
                {
                    continue;
                }
                tWnd.discard();
                tWnd = null;
            }
            _m_lInviteTablist.Clear();
        }
        _m_lInviteTablist = null;
        // The list-change messages are not removed on hide, so they stay subscribed until the type
        // changes or the bar is discarded.
        _unregisAllMgs();
    }
    protected override void _onHideWnd()
    {
        // Pairs with the registration in _onShowWnd, so the cooldown message is only handled while
        // the bar is visible.
        WinMsg.UnregisterMsg(WinMsgType.ON_OTHERPLAYER_TEAM_INVITE_CD_DONE, _onOtherPlayerTeamInviteCDDone);

        if (_m_wFriendInviteGrid != null)
        {
            _m_wFriendInviteGrid.hideWnd();
        }
    }
    protected override void _onReset()
    {
        if (_m_wFriendInviteGrid != null)
        {
            _m_wFriendInviteGrid.resetWnd();
        }
    }
    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg(WinMsgType.ON_OTHERPLAYER_TEAM_INVITE_CD_DONE, _onOtherPlayerTeamInviteCDDone);

        // Only a visible grid is refreshed, so a reopened bar shows current data for the active
        // type.
        if (_m_wFriendInviteGrid != null && _m_wFriendInviteGrid.isShow)
        {
            _chgHaveItemShow(_m_wFriendInviteGrid.refreshInviteTarList(_m_eInviteType));
        }
        // The platform is read from the player info on every show, and _showPlatformInviteBtn
        // rebuilds the button if it differs from the loaded one.
        _showPlatformInviteBtn(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.appLoginPlatFormType);
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        // The friend list object starts disabled; refreshView controls the grid and the open
        // button afterwards.
        wnd.goFriendList.setGameObjDisable();
        wnd.btnOpenFriendList.combineBtnClick(_onClickOpenBtn);
        wnd.btnCloseFriendList.combineBtnClick(_onClickCloseBtn);
        wnd.btnInviteRoboto.combineBtnClick(_onClickInviteRobotBtn);
        wnd.btnInvitePP.combineBtnClick(_onClickInviteByIDBtn);

        // The grid reports clicks to the wrappers below, which add the slot id before calling the
        // caller's callbacks.
        _m_wFriendInviteGrid = new WCGGGUIWndFriendInviteListGrid(wnd.friendListGrid);
        _m_wFriendInviteGrid.ClickInviteBtnDelegate = _onClickInviteBtn;
        _m_wFriendInviteGrid.clickPlatformInviteDelegate = _onClickPlatformInviteBtn;

        _m_lInviteTablist = new List<WCGGGUIWndInviteTag>();
        if (wnd.inviteTagList != null)
        {
            WCGGGUIWndInviteTag tWnd;
            WCGGGUIMonoInviteTag tMono;
            for (int i = 0; i < wnd.inviteTagList.Count; ++i)
            {
                tMono = wnd.inviteTagList[i];
                if (tMono == null)
                {
                    continue;
                }
                tWnd = new WCGGGUIWndInviteTag(tMono);
                // Each tag calls back with itself, which lets _onClickInviteTypeTag compare by
                // reference.
                tWnd.clickDelegate += _onClickInviteTypeTag;
                _m_lInviteTablist.Add(tWnd);
            }
        }
        // Selects the default type as if its tag were clicked. If no tag has that type, the lookup
        // returns null and the type stays NONE with no list messages registered.
        _onClickInviteTypeTag(_getInviteTagWithType(wnd.defaultInviteType));
    }

    /// <summary>
    /// Linear search that returns the first non-null tag of the type, or null when none matches or
    /// the list was never built.
    /// </summary>
    protected WCGGGUIWndInviteTag _getInviteTagWithType(EWCGInviteFriendType _type)
    {
        if (_m_lInviteTablist == null)
        {
            return null;
        }

        WCGGGUIWndInviteTag tWnd;
        for (int i = 0; i < _m_lInviteTablist.Count; ++i)
        {
            tWnd = _m_lInviteTablist[i];
            if (tWnd == null)
            {
                continue;
            }

            if (tWnd.InviteType == _type)
            {
                return tWnd;
            }
        }
        return null;
    }

    /// <summary>
    /// Marks only the clicked tag as selected (a reference match) and clears all the others, then
    /// applies its type.
    /// </summary>
    protected void _onClickInviteTypeTag(WCGGGUIWndInviteTag _inveteTag)
    {
        if (_inveteTag == null)
        {
            return;
        }

        if (_m_lInviteTablist != null)
        {
            WCGGGUIWndInviteTag tWnd;
            for (int i = 0; i < _m_lInviteTablist.Count; ++i)
            {
                tWnd = _m_lInviteTablist[i];
                if (tWnd == null)
                {
                    continue;
                }
                tWnd.setSelected(tWnd == _inveteTag);
            }
        }
        _chgInviteType(_inveteTag.InviteType);
    }

    /// <summary>
    /// Moves the subscriptions to the new type by removing all three sets and adding only the set
    /// for that type. For NONE or any other value, nothing is registered. The check compares
    /// against the stored type, so this must run before _m_eInviteType is updated.
    /// </summary>
    protected void _chgMsgRegister(EWCGInviteFriendType _inviteType)
    {
        if (_inviteType == _m_eInviteType)
        {
            return;
        }
        _unregisAllMgs();

        switch (_inviteType)
        {
            case EWCGInviteFriendType.FRIEND:
                WinMsg.RegisterMsg(WinMsgType.ON_FRIEND_ONLINE_CHANGE, _onFriendListChg);
                WinMsg.RegisterMsg(WinMsgType.ON_ADD_FRIEND, _onFriendListChg);
                WinMsg.RegisterMsg(WinMsgType.ON_REMOVE_FRIEND, _onFriendListChg);
                WinMsg.RegisterMsg(WinMsgType.ON_USER_STATE_CHANGE, _onFriendListChg);
                WinMsg.RegisterMsg(WinMsgType.ON_FRIEND_INFO_CHANGE, _onFriendListChg);

                break;
            case EWCGInviteFriendType.GUILD:
                WinMsg.RegisterMsg(WinMsgType.ON_QUIT_GUILD, _onGuildMemberListChg);
                WinMsg.RegisterMsg(WinMsgType.ON_GUILD_MEMBER_LIST_CHANGE, _onGuildMemberListChg);
                WinMsg.RegisterMsg(WinMsgType.ON_REFRESH_GUILD_MEMBER, _onGuildMemberListChg);
                WinMsg.RegisterMsg(WinMsgType.ON_MEMBER_ONLINE_STATE_CHANGE, _onGuildMemberListChg);
                WinMsg.RegisterMsg(WinMsgType.ON_MEMBER_USER_STATE_CHANGE, _onGuildMemberListChg);
                break;
            case EWCGInviteFriendType.RECENT_GAME:
                WinMsg.RegisterMsg(WinMsgType.ON_ADD_RECENT_GAME, _onRecentGameListChg);
                WinMsg.RegisterMsg(WinMsgType.ON_REMOVE_RECENT_GAME, _onRecentGameListChg);
                WinMsg.RegisterMsg(WinMsgType.ON_RECENT_GAME_ONLINE_CHANGE, _onRecentGameListChg);
                WinMsg.RegisterMsg(WinMsgType.ON_RECENT_GAME_STATE_CHANGE, _onRecentGameListChg);
                WinMsg.RegisterMsg(WinMsgType.ON_RECENT_GAME_INFO_CHANGE, _onRecentGameListChg);
                WinMsg.RegisterMsg(WinMsgType.ON_REFRESH_RECENT_GAME, _onRecentGameListChg);
                break;
        }
    }

    /// <summary>
    /// Removes the friend, recent-game and guild handlers together, whatever type is active.
    /// </summary>
    protected void _unregisAllMgs()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_FRIEND_ONLINE_CHANGE, _onFriendListChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_ADD_FRIEND, _onFriendListChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_REMOVE_FRIEND, _onFriendListChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_USER_STATE_CHANGE, _onFriendListChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_FRIEND_INFO_CHANGE, _onFriendListChg);

        WinMsg.UnregisterMsg(WinMsgType.ON_ADD_RECENT_GAME, _onRecentGameListChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_REMOVE_RECENT_GAME, _onRecentGameListChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_RECENT_GAME_ONLINE_CHANGE, _onRecentGameListChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_RECENT_GAME_STATE_CHANGE, _onRecentGameListChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_RECENT_GAME_INFO_CHANGE, _onRecentGameListChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_REFRESH_RECENT_GAME, _onRecentGameListChg);

        WinMsg.UnregisterMsg(WinMsgType.ON_QUIT_GUILD, _onGuildMemberListChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_GUILD_MEMBER_LIST_CHANGE, _onGuildMemberListChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_REFRESH_GUILD_MEMBER, _onGuildMemberListChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_MEMBER_ONLINE_STATE_CHANGE, _onGuildMemberListChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_MEMBER_USER_STATE_CHANGE, _onGuildMemberListChg);
    }
    protected void _chgHaveItemShow(bool _isHaveItem)
    {
        if (wnd == null)
        {
            return;
        }
    }
    /// <summary>
    /// _chgMsgRegister must see the old type, so it is called before the field is assigned.
    /// Reselecting the active tag returns early and does not refresh.
    /// </summary>
    protected void _chgInviteType(EWCGInviteFriendType _inviteType)
    {
        if (_inviteType == _m_eInviteType)
        {
            return;
        }
        _chgMsgRegister(_inviteType);
        _m_eInviteType = _inviteType;

        if (_m_wFriendInviteGrid != null)
        {
            _chgHaveItemShow(_m_wFriendInviteGrid.refreshInviteTarList(_m_eInviteType));
        }
    }
    /// <summary>
    /// Three cases: with no button, it loads one; with a button for another platform, it discards
    /// that button and loads one for the current platform; with the same platform, it only shows
    /// the existing button.
    /// </summary>
    protected void _showPlatformInviteBtn(EWCGAppLoginPlatformType _platformType)
    {
        if (_m_wPlatformInviteBtnWnd == null)
        {
            _loadPlatformInviteBtnWndPrefab(_platformType);
        }
        else if (_m_wPlatformInviteBtnWnd.platformType != _platformType)
        {
            _m_wPlatformInviteBtnWnd.discard();
            _loadPlatformInviteBtnWndPrefab(_platformType);
        }
        else
        {
            _m_wPlatformInviteBtnWnd.showWnd();
        }
    }

    /// <summary>
    /// Returns without creating anything when the view has no asset path for this platform.
    /// </summary>
    private void _loadPlatformInviteBtnWndPrefab(EWCGAppLoginPlatformType _platformType)
    {
        if (wnd == null)
        {
            return;
        }

        WCGCommonAssetPathInfo tAssetPathInfo = wnd.getPlatformInviteBtnAssetPathInfo(_platformType);
        if (tAssetPathInfo == null)
        {
            return;
        }

        _m_wPlatformInviteBtnWnd = new WCGGGUIWndFriendPlatformInviteBtn(tAssetPathInfo, wnd.parentPlatformFriendInvite, _platformType);
        // The click subscription and the first show run in the load-completion callback, after the
        // prefab is available.
        _m_wPlatformInviteBtnWnd.load(delegate()
        {
            _m_wPlatformInviteBtnWnd.onClickPlatformInviteButton += _onClickOpenPlatformFriendInviteBtn;
            _m_wPlatformInviteBtnWnd.showWnd();
        });
    }

    /// <summary>
    /// Hands the by-ID callback and the current slot id to a node in the UI queue instead of
    /// calling the callback directly.
    /// </summary>
    protected void _onClickInviteByIDBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIAddQueueInviteNode(_m_aInviteByIDDelegate, _m_iInviteRobotSlotId));
    }

    /// <summary>
    /// Adds the slot id stored by the last refreshView, so the caller knows which slot the invite
    /// targets.
    /// </summary>
    protected void _onClickInviteBtn(WCGOtherPlayerInfo _info)
    {
        if (_m_dInviteBtnDelegate != null)
        {
            _m_dInviteBtnDelegate(_info, _m_iInviteRobotSlotId);
        }
    }

    protected void _onClickPlatformInviteBtn(WCGOtherPlayerInfo _info, EWCGAppLoginPlatformType _platformType)
    {
        if (_m_dPlatformFriendInviteBtnDelegate != null)
        {
            _m_dPlatformFriendInviteBtnDelegate(_info, _platformType, _m_iInviteRobotSlotId);
        }
    }

    /// <summary>
    /// Ignores the message while hidden or when another type is active. The payload is not read,
    /// and the grid reloads the guild list itself.
    /// </summary>
    protected void _onGuildMemberListChg(params object[] _objs)
    {
        if (!isShow)
        {
            return;
        }

        if (_m_eInviteType == EWCGInviteFriendType.GUILD
            && _m_wFriendInviteGrid != null
            && _m_wFriendInviteGrid != null
          )
        {
            _chgHaveItemShow(_m_wFriendInviteGrid.refreshInviteTarList(EWCGInviteFriendType.GUILD));
        }
    }

    /// <summary>
    /// Unlike the other handlers, this one uses the message payload. The first argument is cast to
    /// a recent-game list, and `as` gives null if it is another type. An empty argument array
    /// throws on the index.
    /// </summary>
    protected void _onRecentGameListChg(params object[] _objs)
    {
        if (!isShow)
        {
            return;
        }

        if (_m_eInviteType == EWCGInviteFriendType.RECENT_GAME
            && _m_wFriendInviteGrid != null
            && _m_wFriendInviteGrid != null
          )
        {
            // The list from the message is passed to the grid together with the type.
            _chgHaveItemShow(_m_wFriendInviteGrid.refreshInviteTarListForRecentGame(_objs[0] as List<LANRARIARecentGameInfo>, EWCGInviteFriendType.RECENT_GAME));
        }
    }

    protected void _onFriendListChg(params object[] _objs)
    {
        if (!isShow)
        {
            return;
        }

        if (_m_eInviteType == EWCGInviteFriendType.FRIEND
            && _m_wFriendInviteGrid != null
            && _m_wFriendInviteGrid != null
           )
        {
            _chgHaveItemShow(_m_wFriendInviteGrid.refreshInviteTarList(EWCGInviteFriendType.FRIEND));
        }
    }

    /// <summary>
    /// Opening passes false and -1, which hides the robot button and resets the slot id until the
    /// caller calls ShowFriendInviteListBar or refreshView again.
    /// </summary>
    protected void _onClickOpenBtn(GameObject _go)
    {
        refreshView(EWcgFriendInviteViewType.FriendInviteView_Open, false, -1);
    }

    /// <summary>
    /// Closing resets the robot button and the slot id in the same way as opening.
    /// </summary>
    protected void _onClickCloseBtn(GameObject _go)
    {
        refreshView(EWcgFriendInviteViewType.FriendInviteView_Close, false, -1);
    }

    protected void _onClickInviteRobotBtn(GameObject _go)
    {
        if (_m_dInviteRobotBtnDelegate != null)
        {
            _m_dInviteRobotBtnDelegate(_m_iInviteRobotSlotId);
        }
    }
    protected void _onClickOpenPlatformFriendInviteBtn(EWCGAppLoginPlatformType _platformType)
    {
    }

    /// <summary>
    /// Applies a view mode, the robot button visibility and the slot id. Open and Show behave the
    /// same: they show the grid, refresh it for the active type and hide the open button. Close
    /// hides the grid and shows the open button. For example, (Show, true, 3) shows the grid and
    /// the robot button, and later invites report slot 3. Returns before storing anything when no
    /// view is bound.
    /// </summary>
    public void refreshView(EWcgFriendInviteViewType _viewType, bool _bIsHaveRobot, int _inviteRobotSlotId)
    {
        if (null == wnd)
        {
            return;
        }
        _m_eViewType = _viewType;
        switch (_m_eViewType)
        {
            case EWcgFriendInviteViewType.FriendInviteView_Close:
                if (_m_wFriendInviteGrid != null)
                {
                    _m_wFriendInviteGrid.hideWnd();
                }
                wnd.btnOpenFriendList.setGameObjEnable(true);
                break;
            case EWcgFriendInviteViewType.FriendInviteView_Open:
                if (_m_wFriendInviteGrid != null)
                {
                    _m_wFriendInviteGrid.showWnd();
                    _chgHaveItemShow(_m_wFriendInviteGrid.refreshInviteTarList(_m_eInviteType));
                }
                wnd.btnOpenFriendList.setGameObjEnable(false);
                break;
            case EWcgFriendInviteViewType.FriendInviteView_Show:
                if (_m_wFriendInviteGrid != null)
                {
                    _m_wFriendInviteGrid.showWnd();
                    _chgHaveItemShow(_m_wFriendInviteGrid.refreshInviteTarList(_m_eInviteType));
                }
                wnd.btnOpenFriendList.setGameObjEnable(false);
                break;
        }

        if (_bIsHaveRobot)
        {
            wnd.btnInviteRoboto.setGameObjEnable(true);
        }
        else
        {
            wnd.btnInviteRoboto.setGameObjEnable(false);
        }

        // The slot id is stored last, after the view changes.
        _m_iInviteRobotSlotId = _inviteRobotSlotId;
    }

    /// <summary>
    /// Passes the first argument to the grid as a long. Unboxing requires the message to carry a
    /// boxed long.
    /// </summary>
    protected void _onOtherPlayerTeamInviteCDDone(params object[] _objs)
    {
        if (_m_wFriendInviteGrid != null)
        {
            _m_wFriendInviteGrid.onOtherPlayerTeamInviteCDDone((long)_objs[0]);
        }
    }

    /// <summary>
    /// Stores the four callbacks, applies the view mode, robot flag and slot id through
    /// refreshView, then shows the window.
    /// </summary>
    public void ShowFriendInviteListBar(EWcgFriendInviteViewType _viewType, Action<WCGOtherPlayerInfo , int> _ClickInviteBtnDelegate, Action<WCGOtherPlayerInfo, EWCGAppLoginPlatformType, int> _clickPlatformInviteBtnDelegate, Action<long, int> _clickInviteByID, Action<int> _ClickInviteRobotBtnDelegate, bool _bIsHaveRobot, int _inviteRobotSlotId)
    {
        _m_dInviteBtnDelegate = _ClickInviteBtnDelegate;
        _m_dPlatformFriendInviteBtnDelegate = _clickPlatformInviteBtnDelegate;
        _m_aInviteByIDDelegate = _clickInviteByID;
        _m_dInviteRobotBtnDelegate = _ClickInviteRobotBtnDelegate;
        _m_eViewType = _viewType;
        refreshView(_m_eViewType, _bIsHaveRobot, _inviteRobotSlotId);
        showWnd();
    }
}
