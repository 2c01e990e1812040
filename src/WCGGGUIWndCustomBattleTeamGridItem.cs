/*
 * One slot cell of a custom battle team grid. On init it wraps a team member sub-window and wires
 * that window's change, kick, switch, add-robot, robot-setting, invite and detail callbacks to
 * handlers here. refreshTeamMemberInfo binds the slot info that later handlers read for the slot
 * id, and decides whether the cell is seen as the viewer's own camp. Apart from the detail view,
 * every handler does nothing while no slot is bound. Otherwise a handler mostly sends a custom
 * battle protocol message for this slot.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndCustomBattleTeamGridItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCustomBattleTeamGridItem>
{
    public WCGGGUIWndCustomBattleTeamGridItem(WCGGGUIMonoCustomBattleTeamGridItem _wnd) : base(_wnd)
    {

    }
    private WCGGGUIWndTeamMemberItem _m_wTeamMember;
    private WCGCustomBattleSlotInfo _m_wSlotInfo;
    /// <summary>
    /// Returns 0 when no slot is bound, so an unbound cell also matches a slot-id lookup for 0.
    /// </summary>
    public int slotId
    {
        get { return _m_wSlotInfo != null ? _m_wSlotInfo.SlotId : 0; }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wTeamMember)
        {
            _m_wTeamMember.discard();
        }
        _m_wTeamMember = null;
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (null != _m_wTeamMember)
        {
            _m_wTeamMember.resetWnd();
        }
    }

    protected override void _onShowWnd()
    {
        if (null != _m_wTeamMember)
        {
            _m_wTeamMember.showWnd();
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        // Callbacks are attached only here, so the member window triggers none of the handlers
        // below until init has finished with a valid mono.
        _m_wTeamMember = new WCGGGUIWndTeamMemberItem(wnd.teamMember);
        _m_wTeamMember.changeDelegate = _onClickChange;
        _m_wTeamMember.kickDelegate = _onClickKick;
        _m_wTeamMember.switchPosDelegate = _onClickSwitchPos;
        _m_wTeamMember.addRobotDelegate = _onClickAddRobot;
        _m_wTeamMember.changeRobotLevel = _onClickChangeRobotRaceOrLevel;
        _m_wTeamMember.inviteDelegate = _onClickInviteBtn;
        _m_wTeamMember.viewDetailDelegate = _onClickViewOtherPlayerDetail;
    }

    ///// <summary>
    ///// 换人
    ///// </summary>
    void _onClickChange()
    {
        // When the player's own member is ready and is not the team leader, a tip is shown and
        // ready is withdrawn before lineup editing starts. Leaders and unready members skip this
        // step.
        if (null != (object)WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo && null != (object)WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.TeamMemberInfo && WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.TeamMemberInfo.IsReady && false == WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.TeamMemberInfo.IsTeamLeader)
        {
            ////跳转布阵系统 但这个时候还在服务器上 所以这个时候 取消自己的准备状态
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*enterlineupcancelready"));
            WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendReadyState(false);
        }
        // Steps in order: queue a node carrying TeamConfigId, enter the lineup scene, then tell
        // the server a lineup change has started.
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUISceneQueueTeamNodeByCustomBattleTeamGridItem(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.TeamConfigId));
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLineupInfo>.instance.EnterSceneForCustomBattle();
        WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendChangeLineUp(true);
    }

    ///// <summary>
    ///// 踢人
    ///// </summary>
    private void _onClickKick(WCGTeamMemberInfo _info)
    {
        if (null == _m_wSlotInfo)
        {
            return;
        }
        // The slot id is taken when the dialog opens, so a refresh before the confirm that rebinds
        // or clears this item still kicks the slot the dialog was opened for.
        int kickSlotId = _m_wSlotInfo.SlotId;
        // On agree, the kick message is sent with the slot id captured above. Cancel has no
        // callback.
        WCGPMesMgr.instance.showTwoBtnMes(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*teamKicktip"), _info.Name), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancel"), null, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*agree"), () =>
            {
                WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendKickMsg(kickSlotId);
            });
    }

    ///// <summary>
    ///// 交换对战位置
    ///// </summary>
    private void _onClickSwitchPos()
    {
        if (null == _m_wSlotInfo)
        {
            return;
        }
        WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendExchangeWithSlot(_m_wSlotInfo.SlotId);
    }

    ///// <summary>
    ///// 添加机器人
    ///// </summary>
    private void _onClickAddRobot()
    {
        if (null == _m_wSlotInfo)
        {
            return;
        }
        // If the player's own member is ready, ready is withdrawn before the robot is requested
        // for this slot.
        if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.TeamMemberInfo.IsReady)
        {
            WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendReadyState(false);
        }
        WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendAddRobotMsg(_m_wSlotInfo.SlotId);
    }
    void _onClickInviteBtn()
    {
        if (null == _m_wSlotInfo)
        {
            return;
        }
        // The second argument is true for teams larger than one. For example, TeamAmount 3 gives
        // true and TeamAmount 1 gives false.
        WCGGGUIWndCustomBattleReady.instance.refreshFriendInviteBarView(EWcgFriendInviteViewType.FriendInviteView_Open, WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.TeamAmount > 1, _m_wSlotInfo.SlotId);
    }

    private void _onClickViewOtherPlayerDetail(WCGTeamMemberInfo _info)
    {
        // Clicking a null member or the player's own card does nothing.
        if (null == _info || WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_info.UID))
        {
            return;
        }
        // A cached profile opens the detail node directly. Otherwise a lookup request is sent and
        // no node is added here.
        OtherPlayerInfo playerInfo = WCGSingleton<WCGOtherPlayerMgr>.instance.getOtherPlayer(_info.UID);
        if (null != playerInfo)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueGuildMemberDetailNode(playerInfo));
        }
        else
        {
            WCGSingleton<WCGOtherPlayerMgr>.instance.reqLookUpOtherPlayerInfo(_info.UID, EWCGPlayerDetailsType.NORMAL_PLAYER);
        }
    }

    private void _onClickChangeRobotRaceOrLevel(long _raceID, EWCGDifficulty _difficulty)
    {
        // Robot race or difficulty can change only when the bound slot holds a member.
        if (null == _m_wSlotInfo || null == _m_wSlotInfo.TeamMemberInfo)
        {
            return;
        }
        WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendChangeRobotSetting(_m_wSlotInfo.SlotId, _raceID, _difficulty);
    }

    /// <summary>
    /// Binds the slot and redraws the member window. Nothing happens, including the slot binding,
    /// until init has created the member window. A null _info clears the binding and draws an empty
    /// slot.
    /// </summary>
    public void refreshTeamMemberInfo(WCGCustomBattleSlotInfo _info, bool _isEquite)
    {
        if (null != _m_wTeamMember)
        {
            _m_wSlotInfo = _info;
            bool isCam = false;
            // isCam is true for any audience viewer, or when the viewer's own slot has the same
            // CampId as this slot. Example: own camp 1 and this slot's camp 1 give true; camp 0
            // gives false.
            if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.IsSelfAudience)
            {
                isCam = true;
            }
            else
            {
                if (null != WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo && null != _info && WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.CampId == _info.CampId)
                {
                    isCam = true;
                }
            }

            if (null != _info && null != _info.TeamMemberInfo)
            {
                // The host flag compares HostID with the local player's UID. The TeamAmount > 1
                // flag is passed for filled slots only; an empty slot always gets false at that
                // position.
                _m_wTeamMember.setTeamMemberInfo(_info.TeamMemberInfo, isCam, WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.HostID == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID, true, WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.TeamAmount, true, WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.TeamAmount > 1, _isEquite);
            }
            else
            {
                _m_wTeamMember.setTeamMemberInfo(null, isCam, WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.HostID == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID, true, WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.TeamAmount, true, false, _isEquite);
            }
            // Closed-slot state is applied from dungeonRefObj on every refresh, filled or empty.
            _m_wTeamMember.setSlotClosed(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.dungeonRefObj);
        }
    }

    public void onChangeRobotSetting(WCGCustomBattleSlotInfo _info)
    {
        if (null == _m_wTeamMember || null == _info.TeamMemberInfo)
        {
            return;
        }
        _m_wTeamMember.onChangeRobotSetting(_info.TeamMemberInfo);
    }
    public WCGGGUIWndTeamMemberItem getTeamMemberItem()
    {
        return _m_wTeamMember;
    }

    public void refreshMemberInfo(WCGTeamMemberInfo _memberInfo)
    {
        if (null == _memberInfo || null == _m_wTeamMember)
        {
            return;
        }
    }

}
