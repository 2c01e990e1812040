/*
 * Drives the team lobby window as a singleton. Once its UI prefab is initialised, it wraps each
 * member slot and the friend-invite bar in helper objects and subscribes to team manager events.
 * Each showing re-shows the slots and invite bar, enters the quick-chat add-on scene if it is not
 * already entered, redraws every slot from the team manager and tells the server this player is
 * ready. Most team change events redraw the slots through the same refresh, while disbanding
 * leaves the prepare stage instead. Slot buttons route kick and detail requests back here, and the
 * start and close buttons send match and leave messages through the team protocol singleton.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using GarvaFen;

using AWCGG_GUIWnd = _AWCGGGUIBasicWnd<WCGGGUIMonoTeamMember>;

/// <summary>
/// 队伍(小队)成员界面
/// </summary>
public class WCGGGUIWndTeamMember : AWCGG_GUIWnd
{
    /// <summary>
    /// Slot wrappers built in _onWndInitDone from the prefab's slots. The refresh always draws the
    /// leader into index 0, so slot order decides which slot shows the leader and which show other
    /// members.
    /// </summary>
    private List<WCGGGUIWndTeamMemberItem> _m_lTeamMemberList;    // 队伍中的成员列表
    /// <summary>
    /// Wraps the prefab's invite bar. It stays null when the prefab has none, so every use here is
    /// null-checked first.
    /// </summary>
    private WCGGGUIWndFriendInviteListBar _m_wFriendInviteListBar;
    private List<WCGGGUIWndFriendPlatformInviteBtn> _m_lPlatformInviteWndList;

    #region WCGGGUIWndTeamMember 单例 - 实例化
    /// <summary>
    /// Created eagerly when the class loads; the getter below only builds a new one if this field
    /// is null.
    /// </summary>
    private static WCGGGUIWndTeamMember _g_instance = new WCGGGUIWndTeamMember();

    /// <summary>
    /// Protected so outside code reaches the window through instance; the NORMAL window layer is
    /// handed to the base window.
    /// </summary>
    protected WCGGGUIWndTeamMember()
        : base(GarvaFen.EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGGUIWndTeamMember instance
    {
        get
        {
            if (null == _g_instance)
                _g_instance = new WCGGGUIWndTeamMember();

            return _g_instance;
        }
    }
    #endregion

    /// <summary>
    /// UI主类 资源路径
    /// </summary>
    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoTeamMember.assetPath;
        }
    }

    /// <summary>
    /// UI主类 对象名（挂载UI主类的对象名）
    /// </summary>
    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoTeamMember.objName;
        }
    }

    /// <summary>
    /// 队伍成员界面 的资源管理者   -   自定义 资源管理者
    /// </summary>
    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    #region override
    /// <summary>
    /// 每次显示界面后执行
    /// </summary>
    protected override void _onShowWnd()
    {
        if (null != _m_lTeamMemberList)
        {
            WCGGGUIWndTeamMemberItem _item = null;
            for (int iIndex = 0; iIndex < _m_lTeamMemberList.Count; iIndex++)
            {
                _item = _m_lTeamMemberList[iIndex];
                if (null == _item)
                {
                    continue;
                }
                
                _item.showWnd();
            }
        }

        if (null != _m_wFriendInviteListBar)
        {
            // Opens the bar in its show mode and wires its friend, platform and by-ID invite
            // clicks back to the handlers in this window.
            _m_wFriendInviteListBar.ShowFriendInviteListBar(EWcgFriendInviteViewType.FriendInviteView_Show, _onClickInviteBtn, _onClickPlatformInviteBtn, _onClickInviteByID, null, false, -1);
        }

        // The quick-chat scene is entered only once. The guard stops a repeated show from entering
        // it again and from registering the init delegate a second time.
        if (!_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.EnterScene(
               WCGSingleton<WCGTeamMemberVoiceMgr>.instance.isEnableVoice(), WCGSingleton<WCGTeamMemberVoiceMgr>.instance.setMicroOn, WCGSingleton<WCGTeamMemberVoiceMgr>.instance.setSpeakerOn, delegate()
               {
                   // Chat mode follows team size. With MaxPlayerNum 1 or less the one-on-one
                   // qualifying chat is used; for example, MaxPlayerNum 3 selects the multi-player
                   // one.
                   WCGGGUIWndQuickChat.instance.chgQuickChatViewType((WCGSingleton<WCGTeamMemberMgr>.instance.MaxPlayerNum <= 1) ? EWCGRoomChatType.QUALIFYING_1V1 : EWCGRoomChatType.QUALIFYING_NVN);
               }
            );

            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.regInitDelegate(delegate()
            {
                WCGGGUIWndQuickChat.instance.setChatUIView(EWCGChatUIView.TEAM_CHAT);
            }
            );
        }

        _refreshTeamMemberWnd();

        // Every showing of the window reports this player as ready for the current team.
        WCGSingleton<WCGTeamMemberProtocol>.instance.sendTeamIsReady(true);
    }

    /// <summary>
    /// 每次隐藏界面前执行
    /// </summary>
    protected override void _onHideWnd()
    {
        if (null != _m_wFriendInviteListBar)
        {
            _m_wFriendInviteListBar.hideWnd();
        }

        // Mirrors the enter in _onShowWnd so the quick-chat scene is quit whenever the window
        // hides.
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.quitScene();
        }
    }

    /// <summary>
    /// 重置界面
    /// </summary>
    protected override void _onReset()
    {
        if (null != _m_lTeamMemberList)
        {
            WCGGGUIWndTeamMemberItem _item = null;
            for (int iIndex = 0; iIndex < _m_lTeamMemberList.Count; iIndex++)
            {
                _item = _m_lTeamMemberList[iIndex];
                if (null == _item)
                {
                    continue;
                }

                _item.resetWnd();
            }
        }
        if (null != _m_wFriendInviteListBar)
        {
            _m_wFriendInviteListBar.resetWnd();
        }
    }

    /// <summary>
    /// 销毁界面
    /// </summary>
    protected override void _onDiscard()
    {
        // Item teardown, bar teardown and event unsubscription all sit inside this block, so they
        // run only when _onWndInitDone built the slot list.
        if (null != _m_lTeamMemberList)
        {
            WCGGGUIWndTeamMemberItem _item = null;
            for (int iIndex = 0; iIndex < _m_lTeamMemberList.Count; iIndex++)
            {
                _item = _m_lTeamMemberList[iIndex];
                if (null == _item)
                {
                    continue;
                }

                _item.discard();
            }
            if (null != _m_wFriendInviteListBar)
            {
                _m_wFriendInviteListBar.discard();
            }
            _m_wFriendInviteListBar = null;
            _m_lTeamMemberList.Clear();
            _m_lTeamMemberList = null;

            // 注销 监听事件
            WCGSingleton<WCGTeamMemberMgr>.instance.onTeamMemberListChg -= _refreshTeamMemberWnd;
            // Removes the same handlers that _onWndInitDone added, one for one. Without this, a
            // window built again would get each team event twice.
            WCGSingleton<WCGTeamMemberMgr>.instance.onLeaveTeam -= _refreshTeamMemberWnd;
            WCGSingleton<WCGTeamMemberMgr>.instance.onAddTeam -= _refreshTeamMemberWnd;
            WCGSingleton<WCGTeamMemberMgr>.instance.onTeamMemberLineUpChg -= _refreshTeamMemberWnd;
            WCGSingleton<WCGTeamMemberMgr>.instance.onTeamMemberReadyStateChg -= _refreshTeamMemberWnd;
            WCGSingleton<WCGTeamMemberMgr>.instance.onTeamDisbanded -= _onTeamDisbanded;
            WCGSingleton<WCGTeamMemberMgr>.instance.onTeamMemberVoiceChg -= _refreshTeamMemberWnd;
            WCGSingleton<WCGTeamMemberMgr>.instance.onTeamMemberOnLineChg -= _refreshTeamMemberWnd;
            WCGSingleton<WCGTeamMemberMgr>.instance.onTeamMemberGradesChg -= _refreshTeamMemberWnd;
        }
    }

    /// <summary>
    /// 界面初始化 完成
    /// </summary>
    protected override void _onWndInitDone()
    {
        // wnd is the mono component on the loaded prefab. Without it no slots are built and no
        // events are subscribed.
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.teamMemberList)
        {
            WCGGGUIWndTeamMemberItem _item;
            _m_lTeamMemberList = new List<WCGGGUIWndTeamMemberItem>();
            for (int iIndex = 0; iIndex < wnd.teamMemberList.Count; iIndex++)
            {
                if (null != wnd.teamMemberList[iIndex])
                {
                    // Null prefab slots are skipped, so list index i matches prefab slot i only
                    // when no earlier prefab slot is null.
                    _item = new WCGGGUIWndTeamMemberItem(wnd.teamMemberList[iIndex]);
                    _m_lTeamMemberList.Add(_item);
                }
            }
        }
        ALUGUICommon.combineBtnClick(wnd.btnStart, _onClickStart);
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickClose);
        // Cancel is kept hidden in this window; only start and close get click handlers.
        ALUGUICommon.setGameObjDisable(wnd.btnCancel);

        // 注册 监听事件
        WCGSingleton<WCGTeamMemberMgr>.instance.onTeamMemberListChg += _refreshTeamMemberWnd;
        // Nine manager events are subscribed. Eight of them redraw the slots and disbanding runs
        // _onTeamDisbanded. The list must stay in step with the removals in _onDiscard.
        WCGSingleton<WCGTeamMemberMgr>.instance.onLeaveTeam += _refreshTeamMemberWnd;
        WCGSingleton<WCGTeamMemberMgr>.instance.onAddTeam += _refreshTeamMemberWnd;
        WCGSingleton<WCGTeamMemberMgr>.instance.onTeamMemberLineUpChg += _refreshTeamMemberWnd;
        WCGSingleton<WCGTeamMemberMgr>.instance.onTeamMemberReadyStateChg += _refreshTeamMemberWnd;
        WCGSingleton<WCGTeamMemberMgr>.instance.onTeamDisbanded += _onTeamDisbanded;
        WCGSingleton<WCGTeamMemberMgr>.instance.onTeamMemberVoiceChg += _refreshTeamMemberWnd;
        WCGSingleton<WCGTeamMemberMgr>.instance.onTeamMemberOnLineChg += _refreshTeamMemberWnd;
        WCGSingleton<WCGTeamMemberMgr>.instance.onTeamMemberGradesChg += _refreshTeamMemberWnd;

        if (wnd.friendInviteListBar != null)
        {
            _m_wFriendInviteListBar = new WCGGGUIWndFriendInviteListBar(wnd.friendInviteListBar);
        }
    }
    #endregion

    #region 事件 - 队伍
    /// <summary>
    /// 事件 - 刷新队伍窗口
    /// </summary>
    private void _refreshTeamMemberWnd()
    {
        // Redraws every slot. The leader goes in slot 0, other members fill slots 1 onward in
        // manager list order, then come empty invite slots up to MaxPlayerNum and hidden slots
        // beyond it. If the leader is not in the member list or slot 0 is missing, it returns
        // early and the slots stay as they were.
        long _leaderID = WCGSingleton<WCGTeamMemberMgr>.instance.OwnerID;
        // Leader rights, such as the start button, come from comparing this player's UID with the
        // team owner's ID.
        bool _isSelfLeader = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID == _leaderID;
        WCGTeamMemberInfo _leaderInfo = WCGSingleton<WCGTeamMemberMgr>.instance.getTeamMemberInfoByUID(_leaderID);
        if (null == _leaderInfo)
        {
            return;
        }
        // 刷新队长名称
        if (_m_lTeamMemberList.Count < 1 || null == _m_lTeamMemberList[0])
        {
            return;
        }
        // Slot 0 is kept for the leader. The start-button call below passes !_isSelfLeader, which
        // enables start for the leader; chgStartState also checks ownership itself and disables
        // start for everyone else.
        WCGGGUIWndTeamMemberItem _leaderItem = _m_lTeamMemberList[0];

        // 刷新开始战斗状态（等待开始 ｜ 开始战斗）
        chgStartState((!_isSelfLeader));

        // 刷新队长状态
        InitTeamMemberInfo(_leaderInfo, _leaderItem, _isSelfLeader, (WCGSingleton<WCGTeamMemberMgr>.instance.MaxPlayerNum > 1));

        // 刷新队伍中 每个人的信息
        WCGTeamMemberInfo _teamMemberInfo = null;
        // Non-leader members fill slots 1 onwards in TeamMemberList order, since slot 0 holds the
        // leader wherever the leader sits in the list.
        int _slotIndex = 0;
        for (int iIndex = 0; iIndex < WCGSingleton<WCGTeamMemberMgr>.instance.TeamMemberList.Count; iIndex++)
        {
            _teamMemberInfo = WCGSingleton<WCGTeamMemberMgr>.instance.TeamMemberList[iIndex];
            // The leader was already drawn into slot 0, so it is skipped here wherever it sits in
            // the list.
            if (_teamMemberInfo.IsTeamLeader)
            {
                continue;
            }
            _slotIndex++;
            // This returns rather than breaks, so the empty-slot pass below is skipped too. For
            // example, five non-leaders with five slots fill slots 1 to 4, and the fifth ends the
            // method.
            if (_slotIndex >= _m_lTeamMemberList.Count)
            {
                return;
            }
            if (null == _m_lTeamMemberList[_slotIndex])
            {
                continue;
            }
            InitTeamMemberInfo(_teamMemberInfo, _m_lTeamMemberList[_slotIndex], _isSelfLeader, (WCGSingleton<WCGTeamMemberMgr>.instance.MaxPlayerNum > 1));
        }
        // 多人队伍 等待邀请中或者空位 状态
        for (int iIndex = WCGSingleton<WCGTeamMemberMgr>.instance.TeamMemberList.Count; iIndex < _m_lTeamMemberList.Count; iIndex++)
        {
            // Slots from the member count upward are past the occupied ones. For example, with 3
            // members, MaxPlayerNum 4 and 5 slots, slot 3 shows an empty invite placeholder and
            // slot 4 is hidden, since 4 > MaxPlayerNum - 1.
            if (null == _m_lTeamMemberList[iIndex])
            {
                continue;
            }
            if (iIndex > (WCGSingleton<WCGTeamMemberMgr>.instance.MaxPlayerNum - 1))
            {
                _m_lTeamMemberList[iIndex].hideWnd();
            }
            else
            {
                // A null info draws the slot as empty. This call passes MaxPlayerNum where
                // occupied slots are given 1.
                _m_lTeamMemberList[iIndex].setTeamMemberInfo(null, true, _isSelfLeader, false, WCGSingleton<WCGTeamMemberMgr>.instance.MaxPlayerNum, false, (WCGSingleton<WCGTeamMemberMgr>.instance.MaxPlayerNum > 1), false);
            }
        } 
    }

    /// <summary>
    /// 初始化队员信息
    /// </summary>
    /// <param name="_info"></param>
    /// <param name="_wndItem"></param>
    /// <param name="_isSelfLeader"></param>
    public void InitTeamMemberInfo(WCGTeamMemberInfo _info, WCGGGUIWndTeamMemberItem _wndItem, bool _isSelfLeader, bool _isShowVoice)
    {
        // Fills one slot with a member and hooks the slot's change, kick and view-detail clicks
        // back to this window. It does nothing if either argument is null. The delegates are
        // assigned again on every refresh, replacing the earlier ones.
        if (null == _info || null == _wndItem)
        {
            return;
        }

        _wndItem.setTeamMemberInfo(_info, true, _isSelfLeader, false, 1, false, _isShowVoice, false);
        _wndItem.changeDelegate = _onClickChange;
        _wndItem.kickDelegate = _onClickKick;
        _wndItem.viewDetailDelegate = _onClickViewDetailDelegate;
    }

    /// <summary>
    /// 换人
    /// </summary>
    private void _onClickChange()
    {

    }
    /// <summary>
    /// 点击 - 踢人
    /// </summary>
    /// <param name="_info"></param>
    private void _onClickKick(WCGTeamMemberInfo _info)
    {
        if (null != _info)
        {
            // The kick goes out by the member's UID; the protocol adds the current team ID.
            WCGSingleton<WCGTeamMemberProtocol>.instance.sendTeamKickMemberMsg(_info.UID);
        }
    }
    /// <summary>
    /// 点击 - 查看
    /// </summary>
    /// <param name="_info"></param>
    private void _onClickViewDetailDelegate(WCGTeamMemberInfo _info)
    {
        // Clicking your own slot does nothing. A cached profile opens a detail node in the UI
        // queue at once; otherwise a lookup request is sent and nothing opens here.
        if (null == _info || WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_info.UID))
        {
            return;
        }

        OtherPlayerInfo _otherInfo = WCGSingleton<WCGOtherPlayerMgr>.instance.getOtherPlayer(_info.UID);
        if (_otherInfo != null)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueGuildMemberDetailNode(_otherInfo));
        }
        else
        {
            WCGSingleton<WCGOtherPlayerMgr>.instance.reqLookUpOtherPlayerInfo(_info.UID, EWCGPlayerDetailsType.NORMAL_PLAYER);
        }
    }

    private void _onClickInviteByID(long _id, int _slotID)
    {
        // The slot index is not used; the invite carries only the player ID.
        WCGSingleton<WCGTeamMemberProtocol>.instance.sendInvitePlayerMsg(_id);
    }

    private void _onClickInviteBtn(WCGOtherPlayerInfo _friendInfo, int _slotId)
    {
        if (null == _friendInfo)
        {
            return;
        }

        if (_m_wFriendInviteListBar != null)
        {
            // Redraws the bar in show mode, then sends the invite by the friend's uId. The slot
            // index is not used.
            _m_wFriendInviteListBar.refreshView(EWcgFriendInviteViewType.FriendInviteView_Show, false, -1);
        }

        WCGSingleton<WCGTeamMemberProtocol>.instance.sendInvitePlayerMsg(_friendInfo.uId);
    }

    private void _onClickPlatformInviteBtn(WCGOtherPlayerInfo _friendInfo, EWCGAppLoginPlatformType _platformType, int _slotId)
    {
    }

    /// <summary>
    /// 点击开始按钮
    /// </summary>
    /// <param name="_go"></param>
    private void _onClickStart(GameObject _go)
    {
        // chgStartState only enables this button for the team owner.
        WCGSingleton<WCGTeamMemberProtocol>.instance.sendTeamStartMatch();
    }
    private void _onClickClose(GameObject _go)
    {
        // Close sends a leave-team request to the server rather than only hiding the window.
        WCGSingleton<WCGTeamMemberProtocol>.instance.sendLeaveTeamMsg();
    }
    private void _onTeamDisbanded()
    {
        // When the team is disbanded, the UI queue falls back from the PREPARE stage to the stage
        // before it.
        WCGSingleton<WCGGUIQueueMgr>.instance.quitaStageToLastStageDefualt(EWCGUIQueueStageType.PREPARE, true);
    }

    /// <summary>
    /// 改变开始状态（开始 || 等待开始）
    /// </summary>
    /// <param name="_true"></param>
    public void chgStartState(bool _true)
    {
        // Start is enabled only when this player owns the team and _true is false. For example,
        // the leader gets true after a successful start and the button is hidden; a non-owner
        // always has it disabled.
        if (null == wnd)
        {
            return;
        }

        if (WCGSingleton<WCGTeamMemberMgr>.instance.OwnerID == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
        {
            ALUGUICommon.setGameObjEnable(wnd.btnStart, !_true);
        }
        else
        {
            ALUGUICommon.setGameObjDisable(wnd.btnStart);
        }
    }
    #endregion
   

}
