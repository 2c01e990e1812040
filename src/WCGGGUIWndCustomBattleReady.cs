/*
 * Drives the waiting-room screen of a custom battle: it mirrors the room held by the team member
 * manager, lets members ready up or cancel, lets the host start the match or open room settings,
 * and handles invites, quick chat and the audience view. Showing the window subscribes its refresh
 * methods to the manager's room events and starts a per-frame task; hiding it removes those
 * handlers, stops the task and closes the extra scenes and bars it opened. A start countdown
 * arrives through _refreshStartCountDownState and _update ticks it down each frame. Button
 * visibility is decided in _setStartBattleBtnEnable from host, ready and countdown state.
 */
using GarvaFen;
using LitJson;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class WCGGGUIWndCustomBattleReady :
    _AWCGGGUIBasicWnd<WCGGGUIMonoCustomBattleReady>
{
    /// <summary>
    /// The instance is built eagerly here; the getter below only rebuilds it if this field has been
    /// set to null.
    /// </summary>
    private static WCGGGUIWndCustomBattleReady _g_instance = new WCGGGUIWndCustomBattleReady();
    public static WCGGGUIWndCustomBattleReady instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndCustomBattleReady();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// _m_lCurTime holds the seconds left as computed on the latest frame, and _m_lLastTime the
    /// value last drawn, so the label is only rewritten when the whole second changes.
    /// </summary>
    private long _m_lCurTime;           //当前时间
    private long _m_lLastTime;          //上次时间

    /// <summary>
    /// An absolute deadline in the same seconds-since-startup clock that _update reads, not a
    /// duration.
    /// </summary>
    private long _m_lCountdownTime;     //倒计时时间

    /// <summary>
    /// Starts true so _update does nothing until a positive countdown arrives; it is also passed to
    /// _setStartBattleBtnEnable so the buttons stay hidden while a countdown runs.
    /// </summary>
    private bool _m_bIsStopTime = true; //是否停止倒计时
    /// <summary>
    /// Recomputed on every ready refresh from the host ID; the start-battle click only enforces the
    /// all-ready rule when this is true.
    /// </summary>
    private bool _m_bIsLeader;

    private WCGGuiWndTexture _m_wMapIconWnd;        //地图图标

    private WCGGGUIWndFriendInviteListBar _m_wFriendInviteListBar;

    private WCGMonoTaskFrameCall _m_ftFrameTask;        // 逻辑帧任务

    #region 窗口标准函数

    public WCGGGUIWndCustomBattleReady() :
        base(GarvaFen.EALUIWndLayer.NORMAL)
    {
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoCustomBattleReady.assetPath;
        }
    }
    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoCustomBattleReady.objName;
        }
    }
    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    /// <summary>
    /// Releases both child views; the map icon wrapper is dropped entirely, unlike _onReset, which
    /// only frees its texture.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wMapIconWnd != null)
            _m_wMapIconWnd.discard();
        _m_wMapIconWnd = null;

        if(_m_wFriendInviteListBar != null)
            _m_wFriendInviteListBar.discard();
    }

    protected override void _onHideWnd()
    {
        // Every handler added in _onShowWnd is removed here; keep the two lists paired, since an
        // unmatched += would make a later show run the refresh twice per event.
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onCustomRoomInfoChg -= _refreshRoomInfo;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberReadyStateChg -= _refreshReadyInfoByReadyState;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberLeaveRoom -= _refreshReadyInfo;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberAddRoom -= _refreshReadyInfo;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onStartBattleCountdownTimeChg -= _refreshStartCountDownState;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberLeaderStateChg -= _refreshReadyInfo;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onExchangeSlot -= _refreshReadyInfo;
        // Stops the per-frame countdown task; _onShowWnd creates a fresh one.
        _discardUpdateTask();

        if (_m_wFriendInviteListBar != null)
            _m_wFriendInviteListBar.hideWnd();
        // The quick chat and audience scenes are only left when they report being entered, so a
        // second hide does not try to leave them again.
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.isEntered)
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.quitScene();
        WCGGGUIWndCustomBattlePKBar.instance.hideWnd();

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleAudience>.instance.isEntered)
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleAudience>.instance.hideScene(null);

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleRoomChange>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleRoomChange>.instance.hideScene(null);
        }
    }

    protected override void _onReset()
    {
        // Returns the countdown to its idle state; the map icon texture is released but its
        // wrapper is kept for the next show.
        _m_lCurTime = 0;
        _m_lLastTime = 0;
        _m_bIsStopTime = true;
        _m_lCountdownTime = 0;
        _m_bIsLeader = false;

        if (_m_wMapIconWnd != null)
            _m_wMapIconWnd.discardTexture();

        if (_m_wFriendInviteListBar != null)
            _m_wFriendInviteListBar.resetWnd();

    }

    protected override void _onShowWnd()
    {
        // These handlers are removed in _onHideWnd; most room changes funnel into
        // _refreshReadyInfo, and the countdown change goes to _refreshStartCountDownState.
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onCustomRoomInfoChg += _refreshRoomInfo;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberReadyStateChg += _refreshReadyInfoByReadyState;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberLeaveRoom += _refreshReadyInfo;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberAddRoom += _refreshReadyInfo;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onStartBattleCountdownTimeChg += _refreshStartCountDownState;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberLeaderStateChg += _refreshReadyInfo;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onExchangeSlot += _refreshReadyInfo;
        // _initUpdateTask discards any previous task first, so repeated shows keep a single
        // per-frame task.
        _initUpdateTask();

        WCGGGUIWndCustomBattlePKBar.instance.showWnd();
        if (_m_wFriendInviteListBar != null)
        {
            // The invite bar starts closed with no robot slot, using -1 for that slot as the close
            // refreshes in the invite handlers also do.
            _m_wFriendInviteListBar.ShowFriendInviteListBar(EWcgFriendInviteViewType.FriendInviteView_Close, 
                                                            _onClickInviteBtn, _onClickPlatformFriendInviteBtn, 
                                                            _onClickInviteByID, _onClickInviteRobotBtn, false, -1);
        }

        // Quick chat is entered only once; the delegate registered after entering sets the chat
        // view to the custom battle layout, and quickChatDeal picks the channel.
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.isEntered == false)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.EnterScene(WCGSingleton<LANRARIACustomBattleVoiceMgr>.instance.isEnableVoice(), 
                                                                                     WCGSingleton<LANRARIACustomBattleVoiceMgr>.instance.setMicroOn,
                                                                                     WCGSingleton<LANRARIACustomBattleVoiceMgr>.instance.setSpeakerOn,
                                                                                     quickChatDeal);
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.regInitDelegate(() => 
            {
                WCGGGUIWndQuickChat.instance.setChatUIView(EWCGChatUIView.CUSTOM_BATTLE_CHAT);
            });
        }
        // Draws the room straight away from the manager's current data rather than waiting for the
        // first change event, then notifies the tutorial system.
        _refreshRoomInfo();
        WinMsg.SendMsg(WinMsgType.CONTROL_TUROTIAL_SETP, new object[] { EWCGTutorialTriggerType.CUSTOM_BATTLE_READY });
    }


    private void _onClickInviteByID(long _id, int _slotID) 
    {
        WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendInviteMsg(_id, string.Empty, _slotID);
    }


    public void quickChatDeal()
    {
        // Maps the match type to a chat channel: 1v1 rooms use one channel, 2v2 and 3v3 split
        // spectators from players by IsAudience, and any other type leaves NONE so the current
        // view is left untouched.
        EWCGRoomChatType t = EWCGRoomChatType.NONE;
        if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.matchType == EWCGCustomMatchType.ONE_TO_ONE)
        {
            t = EWCGRoomChatType.CUSTOM_GAME_1V1 ;
        }
        else if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.matchType == EWCGCustomMatchType.TWO_TO_TWO ||
            WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.matchType == EWCGCustomMatchType.THREE_TO_THREE)
        {
            t = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.IsAudience ?
                 EWCGRoomChatType.CUSTOM_GAME_NVN_OB : EWCGRoomChatType.CUSTOM_GAME_NVN_PLAYER;
        }

        if (t != EWCGRoomChatType.NONE)
        {
            WCGGGUIWndQuickChat.instance.chgQuickChatViewType(t);
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        ALUGUICommon.combineBtnClick(wnd.btnBack, _onClickBackBtn);
        ALUGUICommon.combineBtnClick(wnd.btnStartReady, _onClickStartReadyBtn);
        ALUGUICommon.combineBtnClick(wnd.btnCancelReady, _onClickCancelReadyBtn);

		// The ready panel starts hidden until the first _refreshReadyInfo; buttons start in the
		// non-countdown layout with the countdown button hidden.
		ALUGUICommon.setGameObjDisable(wnd.goReady);
		_setStartBattleBtnEnable(true);
		
		ALUGUICommon.setGameObjEnable(wnd.btnStartBattleCD, false);

        ALUGUICommon.combineBtnClick(wnd.settingBtn, _onClickSettingBtn);
        ALUGUICommon.combineBtnClick(wnd.btnStartBattle, _onClickStartBattleBtn);

        // Child views are created only when their widgets exist, so every later use checks them
        // for null.
        if (wnd.friendInviteListBar != null)
        {
            _m_wFriendInviteListBar = new WCGGGUIWndFriendInviteListBar(wnd.friendInviteListBar);
        }


        if (wnd.mapIcon != null)
            _m_wMapIconWnd = new WCGGuiWndTexture(wnd.mapIcon);
    }

    private void _onClickSettingBtn(GameObject _go)
    {
        // Only the host may change room settings; the room change window is queued first, then
        // filled with the room's current match type, map, minimum grade, spectator, equity and
        // password settings.
        if (!WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.HostID))
            return;
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueCustomBattleRoomChangeNode());
        WCGGGUIWndCustomBattleRoomChange.instance.setRoomInfo(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.matchType,
                                                              WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.DungeonId,
                                                              WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.minGrade,
                                                              WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.isCanOB,
                                                              WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.isEquite,
                                                              WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.passwrod);
    }

    private void _onClickBackBtn(GameObject _go)
    {
        // Leaving needs the local slot ID; with no slot the click sends nothing.
        if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo != null)
            WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendLeaveCustomBattleTeamMsg(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.SlotId);
    }

    private void _onClickStartBattleBtn(GameObject _go)
    {
        // Spectators skip every check below and send the start request directly.
        if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.IsAudience == false)                    //不是观战
        {
            // The host presses start without having readied, so an unready self counts as one
            // extra ready member. Example: PlayerAmount 4 and 1 spectator need 5; with 4 ready and
            // self not ready, 4 + 1 = 5 and the start goes ahead.
            int tempIntvalue = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.TeamMemberInfo.IsReady == true ? 0 : 1;                // 自己是玩家并且处于非准备状态 则加一，房主点击开始

            // The ready total only blocks when the local player is host; a non-host reaching here
            // falls through to the lineup checks.
            if ((WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.getTemMemberReadyNum() + tempIntvalue) != WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.PlayerAmount + WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.getAudienceNum() &&
                _m_bIsLeader == true)
            {
                WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*custombattledonotstartbattle"));
                return;
            }
            if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo != null
                && WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.TeamMemberInfo != null)
            {
                WCGTeamMemberInfo memberInfo = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.TeamMemberInfo;
                if (memberInfo != null)
                {
                    // A lineup needs at least one actor and one hero; the PK bar animation points
                    // the player to the lineup selector.
                    if (memberInfo.LineUpInfo.ActorList == null || memberInfo.LineUpInfo.ActorList.Count < 1 ||
                        memberInfo.LineUpInfo.HeroList == null || memberInfo.LineUpInfo.HeroList.Count < 1)
                    {
                        WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*pleaseselectlineup"));
                        WCGGGUIWndCustomBattlePKBar.instance.playLineupAnimation();
                        return;
                    }
                }
                // Upper limits come from the room's team config; when that config is missing, only
                // the minimum check above applies.
                WCGTeamConfigRefObj lineupCfg = WCGSingleton<WCGRefCoreMgr>.instance.teamConfigMap.getRef(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.TeamConfigId);
                if (lineupCfg != null && memberInfo != null)
                {
                    if (memberInfo.LineUpInfo.ActorList == null || memberInfo.LineUpInfo.ActorList.Count > lineupCfg.max_army_count
                    || memberInfo.LineUpInfo.HeroList == null || memberInfo.LineUpInfo.HeroList.Count > lineupCfg.max_hero_count)
                    {
                        WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*team_overmax_tip"));
                        return;
                    }
                }
            }
        }

        WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendStartCustamBattle();
    }

    private void _onClickStartReadyBtn(GameObject _go)
    {
        // Spectator slots and players without member info skip the lineup checks and send ready
        // directly; the checks match those in _onClickStartBattleBtn.
        if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo != null
            && WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.IsOB == false
            && WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.TeamMemberInfo != null)
        {
            WCGTeamMemberInfo memberInfo = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.TeamMemberInfo;
            if (memberInfo != null)
            {
                if (memberInfo.LineUpInfo.ActorList == null ||  memberInfo.LineUpInfo.ActorList.Count < 1 ||
                    memberInfo.LineUpInfo.HeroList == null || memberInfo.LineUpInfo.HeroList.Count < 1)
                {
                    WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*pleaseselectlineup"));
                    WCGGGUIWndCustomBattlePKBar.instance.playLineupAnimation();
                    return;
                }
            }
            WCGTeamConfigRefObj lineupCfg = WCGSingleton<WCGRefCoreMgr>.instance.teamConfigMap.getRef(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.TeamConfigId);
            if (lineupCfg != null && memberInfo != null)
            {
                if (memberInfo.LineUpInfo.ActorList == null || memberInfo.LineUpInfo.ActorList.Count > lineupCfg.max_army_count
                    || memberInfo.LineUpInfo.HeroList == null || memberInfo.LineUpInfo.HeroList.Count > lineupCfg.max_hero_count)
                {
                    WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*team_overmax_tip"));
                    return;
                }
            }
        }
        WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendReadyState(true);
    }

    private void _onClickCancelReadyBtn(GameObject _go)
    {
        WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendReadyState(false);
    }

    //邀请好友
    private void _onClickInviteBtn(WCGOtherPlayerInfo _friendInfo, int _slotId)
    {
        // A null friend does nothing, not even closing the bar; otherwise the bar closes before
        // the invite is sent.
        if (_friendInfo == null)
            return;

        if (_m_wFriendInviteListBar != null)
            _m_wFriendInviteListBar.refreshView(EWcgFriendInviteViewType.FriendInviteView_Close, false, -1);

        WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendInviteMsg(_friendInfo.uId, _friendInfo.name, _slotId);
    }

    private void _onClickPlatformFriendInviteBtn(WCGOtherPlayerInfo _friendInfo, EWCGAppLoginPlatformType _platformType, int _slotId)
    {

    }

    private void _onClickInviteRobotBtn(int _slotId)
    {
        // A ready player is first set back to not ready, so adding a robot also clears the local
        // ready state before the add request goes out.
        if(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.TeamMemberInfo.IsReady)
            WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendReadyState(false);
        if (_m_wFriendInviteListBar != null)
            _m_wFriendInviteListBar.refreshView(EWcgFriendInviteViewType.FriendInviteView_Close, false, -1);
        WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendAddRobotMsg(_slotId);
    }

    #endregion

    #region 更新任务

    private void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
            _m_ftFrameTask.discard();
        _m_ftFrameTask = null;
    }

    private void _initUpdateTask()
    {
        // Discarding first keeps at most one frame task alive for this window.
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
    }



    private void _update()
    {
        // Idle unless _refreshStartCountDownState has received a positive deadline.
        if (_m_bIsStopTime == true)
        {
            return;
        }

        // Remaining whole seconds, with the float clock truncated. Example: a deadline of 105 at
        // 100.7 s gives 105 - 100 = 5, and 5 stays drawn until the clock passes 101.
        _m_lCurTime = _m_lCountdownTime - (long)Time.realtimeSinceStartup;

        // On reaching zero the countdown stops itself and restores the non-countdown button layout
        // through the same method the manager event uses.
        if (_m_lCurTime <= 0)
        {
            _m_bIsStopTime = true;
            _refreshStartCountDownState(0);
        }
        else
        {
            if (_m_lCurTime != _m_lLastTime)               //时间进制
            {
                _m_lLastTime = _m_lCurTime;
                _setCountdownTimeView(_m_lLastTime);
            }
        }
    }


    private void _setCountdownTimeView(long _time)
    {
        // Zero or negative values leave the label as it was; otherwise the remaining seconds fill
        // the translated countdown format.
        if (null == wnd  || _time <= 0)
            return;
        string timeText = string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*custom_battle_cd"), _time);
        ALUGUICommon.setLabelTxt(wnd.txtCDTime, timeText);
    }

	/// <summary>
	/// Takes the deadline in the same seconds clock _update uses. A positive value starts the
	/// countdown and hides the start controls; zero or less stops it and shows the idle ones.
	/// </summary>
	private void _refreshStartCountDownState(long _cdTime)
	{
	    _m_lCountdownTime = _cdTime;
		if (_cdTime <= 0)
		{
            _m_bIsStopTime = true;
			_setStartBattleBtnEnable(true);
			ALUGUICommon.setGameObjEnable(wnd.btnStartBattleCD, false);
		}
		else
		{
            _m_bIsStopTime = false;
			_setStartBattleBtnEnable(false);
			ALUGUICommon.setGameObjEnable(wnd.btnStartBattleCD, true);
		}
		// Runs after _setStartBattleBtnEnable(false), which for the host still shows
		// btnStartBattle; this hides it again while a countdown is active.
		if (null != wnd && _cdTime > 0)
		{
			ALUGUICommon.setGameObjDisable(wnd.btnStartBattle);
		}
	}

    private void _setStartBattleBtnEnable(bool _isEnable)
    {
        if (null == wnd)
            return;
        // The host check comes first, so the host always gets start-battle and never the ready
        // buttons, whatever _isEnable says.
        if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID == WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.HostID)
        {
            ALUGUICommon.setGameObjEnable(wnd.btnStartReady, false);
            ALUGUICommon.setGameObjEnable(wnd.btnCancelReady, false);
            ALUGUICommon.setGameObjEnable(wnd.btnStartBattle, true);
        }
        else if (_isEnable == true &&
            WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo != null &&
            WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.TeamMemberInfo != null &&
            WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.TeamMemberInfo.IsReady == true)
        {
            // A non-host who is ready is offered only cancel.
            ALUGUICommon.setGameObjEnable(wnd.btnStartReady, false);
            ALUGUICommon.setGameObjEnable(wnd.btnCancelReady, true);
            ALUGUICommon.setGameObjEnable(wnd.btnStartBattle, false);
        }
        else if (_isEnable == true)
        {
            // A non-host who is not ready is offered only ready.
            ALUGUICommon.setGameObjEnable(wnd.btnStartReady, true);
            ALUGUICommon.setGameObjEnable(wnd.btnCancelReady, false);
            ALUGUICommon.setGameObjEnable(wnd.btnStartBattle, false);
        }
        else
        {
            // During a countdown a non-host sees none of the three buttons.
            ALUGUICommon.setGameObjEnable(wnd.btnStartReady, false);
            ALUGUICommon.setGameObjEnable(wnd.btnCancelReady, false);
            ALUGUICommon.setGameObjEnable(wnd.btnStartBattle, false);
        }
    }

    /// <summary>
    /// Event adapter: the member passed in is ignored and the whole panel is redrawn.
    /// </summary>
    private void _refreshReadyInfoByReadyState(WCGTeamMemberInfo _info)
    {
        _refreshReadyInfo();
    }

    private void _refreshRoomInfo()
    {
        _refreshReadyInfo();
        // The audience area follows the room's spectator setting, with the extra rule applied
        // inside chgAudienceView.
        chgAudienceView(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.isCanOB);
    }

    private void _refreshReadyInfo()
    {
        if (null == wnd)
        {
            return;
        }

        ALUGUICommon.setGameObjEnable(wnd.goReady, true);

        // Players plus spectators must all be ready before the "ready/total" text is hidden; for
        // example 3 ready with PlayerAmount 4 and 1 spectator shows 3 and 5.
        if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.getTemMemberReadyNum() == WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.PlayerAmount + WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.getAudienceNum())
        {
            ALUGUICommon.setGameObjEnable(wnd.txtReadyInfo, false);
            ALUGUICommon.setGameObjEnable(wnd.txtCDTime, true);
        }
        else
        {
            string readyNumString = string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*custom_battle_readynum"), WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.getTemMemberReadyNum(), WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.PlayerAmount  + WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.getAudienceNum());
            ALUGUICommon.setLabelTxt(wnd.txtReadyInfo, readyNumString);

            ALUGUICommon.setGameObjEnable(wnd.txtReadyInfo, true);
        }

        quickChatDeal();

        // Host status is recomputed here so leader changes from onMemberLeaderStateChg take
        // effect; passing _m_bIsStopTime keeps the buttons hidden while a countdown runs.
        _m_bIsLeader = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID == WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.HostID;
        _setStartBattleBtnEnable(_m_bIsStopTime);

        
        // The settings button shows only for the host, matching the check in _onClickSettingBtn.
        ALUGUICommon.setGameObjEnable(wnd.settingBtn, WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.HostID));

        _showMatchTypeMark(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.matchType);
		
		ALUGUICommon.setLabelTxt(wnd.text_roomid, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*custom_battle_ready_roomId", new object[]{WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.RoomId}));
        ALUGUICommon.setLabelTxt(wnd.text_mapname, WCGSingleton<WCGTextTranslate>.instance.getLanguage(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.DungeonName));
		
        if (_m_wMapIconWnd != null)
            _m_wMapIconWnd.setTexture(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.mapIcon);
        _refreshIsEquite();
    }

    private void _refreshIsEquite()
    {
        // Exactly one of the two equity markers is visible at a time.
        ALUGUICommon.setGameObjEnable(wnd.isEquiteShow, WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.isEquite);
        ALUGUICommon.setGameObjEnable(wnd.isNotEquiteShow, !WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.isEquite);
    }

    private void _showMatchTypeMark(EWCGCustomMatchType _matchType)
    {
        if (wnd == null || wnd.matchTypeMarkList == null)
            return;
        WCGGGUIMonoMatchTypeMark tempMarkWnd = null;
        for (int i = 0; i < wnd.matchTypeMarkList.Count; i++)
        {
            tempMarkWnd = wnd.matchTypeMarkList[i];
            if (tempMarkWnd == null)
                continue;
            // Shows only the marks whose type equals the room's match type; null entries are
            // skipped.
            ALUGUICommon.setGameObjEnable(tempMarkWnd.markList, tempMarkWnd.matchType == _matchType);
        }
    }
    #endregion

    #region 语音控制
    private void _onClickMicroBtn(bool _isOn)
    {
        WCGSingleton<LANRARIACustomBattleVoiceMgr>.instance.setMicroOn(_isOn);
    }

    private void _onClickSpeakerBtn(bool _isOn)
    {
        WCGSingleton<LANRARIACustomBattleVoiceMgr>.instance.setSpeakerOn(_isOn);
    }    

    #endregion

    #region 观战
    //OB
    public void chgAudienceView(bool _show)
    {
        // 第一次显示观战场景，不然观战头像字体什么的初始化不了
        if (!_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleAudience>.instance.isEntered)
        {
            // The scene is shown only when not yet entered, and only if spectating is allowed or
            // spectators are already in the room; the same condition then drives each audience
            // widget below.
            if (_show ||      //显示类型为true, 或者类型为false但观战人数不为0
               !_show && WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.getAudienceNum() != 0)
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleAudience>.instance.showScene();
            }
        }

        if (null == wnd || null == wnd.audienceShowList)
            return;
        for (int i = 0; i < wnd.audienceShowList.Count; i++)
        {
            ALUGUICommon.setGameObjEnable(wnd.audienceShowList[i], _show ||       //显示类型为true, 或者类型为false但观战人数不为0
               !_show && WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.getAudienceNum() != 0);
        }
    }
    #endregion

    /// <summary>
    /// Lets other code reopen or close the invite bar, for example with a robot slot; it is ignored
    /// if the bar was never created.
    /// </summary>
    public void refreshFriendInviteBarView(EWcgFriendInviteViewType _viewType, bool _bIsHaveRobot, int _inviteRobotSlotId)
    {
        if (_m_wFriendInviteListBar != null)
        {
            _m_wFriendInviteListBar.refreshView(_viewType, _bIsHaveRobot, _inviteRobotSlotId);
        }
    }

    /// <summary>
    /// Tutorial entry point that runs the same path as the robot invite click, including dropping
    /// ready state.
    /// </summary>
    public void _tutorial_InviteRobot(int _slotId)
    {
        _onClickInviteRobotBtn(_slotId);
    }
}
