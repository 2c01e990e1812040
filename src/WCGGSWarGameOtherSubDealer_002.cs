/*
 * Handles the server's match-phase notifications and replies. Each message type has its own
 * sub-dealer class, and each overrides _dealProtocolByLog to pass the message's fields to a
 * singleton manager or to open and close UI scenes. Most handlers forward a uid and a payload to
 * WCGMatchMgr, WCGTeamMemberProtocol, WCGTeamMemberMgr or LANRARIACheckReadyMgr, which hold the
 * shared match and team state. The confirm-info handler drives the screen flow: it first refreshes
 * match data and voice, then picks a UI path by the card-selection mode carried in the message.
 * Two handlers have empty bodies, so those messages are received with no client effect.
 */
using UnityEngine;
using PelneVia;

/// <summary>
/// Reacts to the match-confirm info update. It stores the camps' data and the preparation screen's
/// data, then moves the UI from the matching screen into either the lineup confirmation flow or the
/// random-card team flow.
/// </summary>
public class WCGGSSubDealer_002_020_OnMatchConfirmInfoUpdate
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_020_OnMatchConfirmInfoUpdate>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_020_OnMatchConfirmInfoUpdate _msg
        )
    {
        // 刷新对战角色的信息数据
        WCGSingleton<WCGMatchMgr>.instance.OnMatchConfirmInfoUpdate(_msg);
        // Voice is created right after the match data is refreshed and before the quick-chat scene
        // below asks isEnableVoice, so the chat scene reads the voice state after creation.
        WCGSingleton<WCGMatchVoiceMgr>.instance.createVoice();
        // 设置战前准备界面的玩家角色信息
        WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.setMatchCampData(_msg);

        // The selector type arrives as a number and is cast to EWCGCardSelector. A value not
        // listed in the cases changes no UI, but the data and voice updates above have already
        // been applied.
        switch ((EWCGCardSelector)_msg.getCardSelectorType())
        {
            // These three selection modes share one flow: close the matching overlay, queue the
            // match-confirmed scene, show quick chat, and close the countdown overlay.
            case EWCGCardSelector.SELECT_IN_OWNED:
            case EWCGCardSelector.SELECT_IN_ALL:
            case EWCGCardSelector.RANDOM_ALL:
                {
                    // Every scene step checks isEntered first, so a repeated message neither
                    // re-enters an open scene nor quits a closed one.
                    if(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMatch>.instance.isEntered)
                    {
                        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMatch>.instance.quitScene();
                    }

                    if (!_ATWCGBasicUIScene<WCGGUISceneMatchConfirmed>.instance.isEntered)
                    {
                        // The confirmed scene is queued through WCGGUIQueueMgr instead of being
                        // entered directly, unlike the random-card team scene in the RANDOM_STEP
                        // branch.
                        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUISceneQueueMatchConfirmedNode());
                    }

					if (!_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.isEntered)
					{
						// Passes the voice flag, plus the voice manager's microphone and speaker
						// setters as callbacks, so the chat scene can switch them.
						_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.EnterScene(
							WCGSingleton<WCGMatchVoiceMgr>.instance.isEnableVoice(),
							WCGSingleton<WCGMatchVoiceMgr>.instance.setMicroOn,
							WCGSingleton<WCGMatchVoiceMgr>.instance.setSpeakerOn);
						// Registered after EnterScene; the delegate sets the chat window to the
						// qualifying-chat view.
						_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.regInitDelegate(
							delegate
							{
								WCGGGUIWndQuickChat.instance.setChatUIView(EWCGChatUIView.QUALIFYING_CHAT);
							});
					}

                    // The countdown overlay is closed here if it is still open, whichever of the
                    // three modes was chosen.
                    if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCountdownTime>.instance.isEntered)
                    {
                        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCountdownTime>.instance.quitScene();
                    }
                }
                break;
            // Random-step mode first asks the server for card choices, then enters the random-card
            // team scene directly instead of going through the confirmed-scene queue. Its chat and
            // countdown steps are the same as in the other branch.
            case EWCGCardSelector.RANDOM_STEP:
                {
                    WCGSingleton<WCGRandomCardsMgr>.instance.SendReqQueryCardChoices();

                    if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMatch>.instance.isEntered)
                    {
                        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMatch>.instance.quitScene();
                    }

                    if (!_ATWCGBasicUIScene<WCGGGUISceneRandomCardsTeam>.instance.isEntered)
                    {
                        _ATWCGBasicUIScene<WCGGGUISceneRandomCardsTeam>.instance.enterScene();
                    }

                    // 显示全屏的快速聊天按钮
                    if (!_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.isEntered)
                    {
                        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.EnterScene(
                            WCGSingleton<WCGMatchVoiceMgr>.instance.isEnableVoice(),
                            WCGSingleton<WCGMatchVoiceMgr>.instance.setMicroOn, 
                            WCGSingleton<WCGMatchVoiceMgr>.instance.setSpeakerOn);
                        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.regInitDelegate(
                            delegate
                            {
                                WCGGGUIWndQuickChat.instance.setChatUIView(EWCGChatUIView.QUALIFYING_CHAT);
                            });
                    }

                    if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCountdownTime>.instance.isEntered)
                    {
                        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCountdownTime>.instance.quitScene();
                    }
                }
                break;
        }
    }
}

// 确认编组阵容更新回复
public class WCGGSSubDealer_002_021_RetChangeLineupOnConfirming
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_021_RetChangeLineupOnConfirming>
{
    /// <summary>
    /// A nonzero error code means the lineup change failed: only a translated tip is shown and the
    /// lineup overlay stays open. On zero, the lineup-info overlay closes and the confirmed scene
    /// is queued if it is not already showing.
    /// </summary>
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_021_RetChangeLineupOnConfirming _msg
        )
    {
        if(_msg.getErrorCode() != 0)
        {
            string _strErrorMsg = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*setteamlineupfaile");
            WCGGGUIWndCenterTips.instance.showTextInfo(_strErrorMsg);
        } 
        else
        {
            // The lineup overlay is closed before the confirmed scene is queued, so the two are
            // not open together.
            if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLineupInfo>.instance.isEntered)
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLineupInfo>.instance.quitScene();
            }

            if (!_ATWCGBasicUIScene<WCGGUISceneMatchConfirmed>.instance.isEntered)
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUISceneQueueMatchConfirmedNode());
            }
        }
    }
}

// 匹配队列队员退出
public class WCGGSSubDealer_002_022_OnMatchTeamMemberLeaved
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_022_OnMatchTeamMemberLeaved>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_022_OnMatchTeamMemberLeaved _msg
        )
    {
        // Only the leaving member's uid is passed; WCGTeamMemberProtocol updates the team from it.
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveLeaveTeamMemberMsg(_msg.getUid());
    }
}

// 匹配队列有新队员加入
public class WCGGSSubDealer_002_023_OnMatchTeamMemberAdded
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_023_OnMatchTeamMemberAdded>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_023_OnMatchTeamMemberAdded _msg
        )
    {
        // The whole member record is forwarded, unlike the leave message, which carries only a
        // uid.
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveAddTeamMemberMsg(_msg.getMember());
    }
}

// 玩家已成功确认参与匹配通知
public class WCGGSSubDealer_002_024_OnPlayerConfirmed
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_024_OnPlayerConfirmed>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_024_OnPlayerConfirmed _msg
        )
    {
        // Marks the uid as confirmed in the match manager's state.
        WCGSingleton<WCGMatchMgr>.instance.OnPlayerConfirmed(_msg.getUid());
    }
}

// 通告队员上阵改变
public class WCGGSSubDealer_002_025_OnTeamMemberLineUpdated
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_025_OnTeamMemberLineUpdated>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_025_OnTeamMemberLineUpdated _msg
        )
    {
        // Forwards a teammate's uid and new lineup to the team protocol. Lineup changes of players
        // in the match camps go through the 041 handler to WCGMatchMgr instead.
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveTeamMemberLineUpUpdate(_msg.getUid(), _msg.getLineupInfo());
    }
}

// 队员拒绝加入队伍通知
public class WCGGSSubDealer_002_026_OnOtherRejectJoinTeam
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_026_OnOtherRejectJoinTeam>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_026_OnOtherRejectJoinTeam _msg
        )
    {
        // The reject type is reduced to a bool: true only when it equals 1, so every other value,
        // including 0, is passed as false.
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveRejectJoinTeamMsg(_msg.getUid(), _msg.getPlayerName(), _msg.getRejectType() == 1);
    }
}

// 主角取消匹配状态通知
public class WCGGSSubDealer_002_027_OnCanceledSearching
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_027_OnCanceledSearching>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_027_OnCanceledSearching _msg
        )
    {
        // Forwards the remaining match player count together with the uid and name of the player
        // who cancelled.
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveCanceledSearchingMsg(_msg.getMatchPlayerNum(), _msg.getUid(), _msg.getPlayerName());
    }
}

/// <summary>
/// Forwards a team member's ready flag, keyed by uid, to the team protocol.
/// </summary>
public class WCGGSSubDealer_002_028_OnTeamMemberSetReady
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_028_OnTeamMemberSetReady>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_028_OnTeamMemberSetReady _msg
        )
    {
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveTeamMemberSetReady(_msg.getUid(), _msg.getIsReady());
    }
}

/// <summary>
/// The body is empty, so player state change messages are accepted and dropped.
/// </summary>
public class WCGGSSubDealer_002_040_OnPlayerStateChanged
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_040_OnPlayerStateChanged>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_040_OnPlayerStateChanged _msg
        )
    {
    }
}

// 通告玩家上阵成员改变
public class WCGGSSubDealer_002_041_OnMatchMemberLineUpdated
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_041_OnMatchMemberLineUpdated>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_041_OnMatchMemberLineUpdated _msg
        )
    {
        // Forwards the new lineup of a player in the match camps to WCGMatchMgr.
        WCGSingleton<WCGMatchMgr>.instance.OnPlayerLineupChg(_msg.getUid(), _msg.getLineupInfo());
    }
}

// 通告确认阶段玩家编辑阵容改变
public class WCGGSSubDealer_002_042_OnPartnerEditChangedOnConfirming
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_042_OnPartnerEditChangedOnConfirming>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_042_OnPartnerEditChangedOnConfirming _msg
        )
    {
        // The match manager is told first; the loops below then update the matching player entry's
        // editing indicator directly.
        WCGSingleton<WCGMatchMgr>.instance.OnPlayerEditorLineupStateChg(_msg.getUid(), _msg.getIsEditing());

        long uid = _msg.getUid();
        // Searches the own camp first, then the enemy camp, and stops at the first uid match. A
        // uid found in neither camp updates no entry and raises no error.
        for (int i = 0; i < WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList.Count; ++i)
        {
            if (uid == WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList[i].UID)
            {
                WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList[i].refreshEditorLineupInfoState(_msg.getIsEditing());
                // Returning after the first match skips the enemy camp search.
                return;
            }
        }

        for (int i = 0; i < WCGSingleton<WCGMatchMgr>.instance.enemyCamp.playerList.Count; ++i)
        {
            if (uid == WCGSingleton<WCGMatchMgr>.instance.enemyCamp.playerList[i].UID)
            {
                WCGSingleton<WCGMatchMgr>.instance.enemyCamp.playerList[i].refreshEditorLineupInfoState(_msg.getIsEditing());
                return;
            }
        }
    }
}

// 在组队玩家匹配话语权改变
public class WCGGSSubDealer_002_043_OnVocieSettingChgedTeaming
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_043_OnVocieSettingChgedTeaming>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_043_OnVocieSettingChgedTeaming _msg
        )
    {
        // A voice setting change during teaming is passed, with the uid and setting, to
        // receiveMatchInviteMsg.
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveMatchInviteMsg(_msg.getUid(), _msg.getVoiceSetting());
    }
}

// 确认构筑卡组阶段队员改变设置
public class WCGGSSubDealer_002_044_OnVocieSettingChgedConfirming
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_044_OnVocieSettingChgedConfirming>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_044_OnVocieSettingChgedConfirming _msg
        )
    {
        // During the confirmation phase the voice change goes to WCGMatchMgr; the teaming and
        // battle variants use other targets.
        WCGSingleton<WCGMatchMgr>.instance.OnPlayerVoiceChg(_msg.getUid(), _msg.getVoiceSetting());
    }
}

// 战斗中通知话语权改变
public class WCGGSSubDealer_002_045_OnVocieSettingChgedBattling
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_045_OnVocieSettingChgedBattling>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_045_OnVocieSettingChgedBattling _msg
        )
    {
        // Outside a battle, or before the battle manager or its info exists, the change is
        // dropped. The chained checks stop at the first missing object, so none of them is
        // dereferenced while null.
        if ( _AWCGGStageBattle.instance == null
             || _AWCGGStageBattle.instance.BattleMgr == null
             || _AWCGGStageBattle.instance.BattleMgr.BattleInfo == null)
        {
            return;
        }
        _AWCGGStageBattle.instance.BattleMgr.BattleInfo.PlayerVoiceSettingChg(_msg.getUid(), _msg.getVoiceSetting());
    }
}
// 添加随机卡组的已选角色通知
public class WCGGSSubDealer_002_046_OnMatchMemberCardAdded
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_046_OnMatchMemberCardAdded>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_046_OnMatchMemberCardAdded _msg
        )
    {
        // Adds the actor a player picked in random-card selection to that uid's cards in the match
        // manager.
        WCGSingleton<WCGMatchMgr>.instance.AddMemberCardByRandomCardsSelect(_msg.getUid(), _msg.getActorInfo());
    }
}

// 收到玩家确认进入战斗通知
public class WCGGSSubDealer_002_047_OnPlayerCheckReady
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_047_OnPlayerCheckReady>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_047_OnPlayerCheckReady _msg
        )
    {
        // Records the uid as ready in the check-ready manager.
        WCGSingleton<LANRARIACheckReadyMgr>.instance.setPlayerReady(_msg.getUid());
    }
}

// 收到玩家未确认进入战斗通知
public class WCGGSSubDealer_002_048_OnCheckReadyFailed
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_048_OnCheckReadyFailed>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_048_OnCheckReadyFailed _msg
        )
    {
        // Acts only while the check-ready overlay is open; otherwise the failure notice is
        // ignored.
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCheckReady>.instance.isEntered)
        {
            // The overlay is given the unconfirmed uids first, then its ready info is reset, and
            // then the UI rolls back one step as an Esc press would.
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCheckReady>.instance.showCheckReadyFaild(_msg.getUnCheckedUids());
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCheckReady>.instance.tryResetCheckReadyInfo();
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
        }
    }
}

// 好友队伍的成员在线状态改变
public class WCGGSSubDealer_002_049_OnTeamMemberOnlineStateChged
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_049_OnTeamMemberOnlineStateChged>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_049_OnTeamMemberOnlineStateChged _msg
        )
    {
        // Forwards a team member's online flag, keyed by uid, to the team member manager.
        WCGSingleton<WCGTeamMemberMgr>.instance.refreshTeamMemberOnLineInfo(_msg.getUid(), _msg.getIsOnline());
    }
}

// 组队好友段位改变
public class WCGGSSubDealer_002_050_OnTeamMemberGradeChged
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_050_OnTeamMemberGradeChged>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_050_OnTeamMemberGradeChged _msg
        )
    {
        // Grade, star honour and legend score are forwarded in one call, so the member's rank info
        // is refreshed together.
        WCGSingleton<WCGTeamMemberMgr>.instance.refreshTeamMemberGradesInfo(_msg.getUid(), _msg.getGrades(), _msg.getStarHoner(), _msg.getLengendscore());
    }
}

// 请求匹配状态确认信息
public class WCGGSSubDealer_002_080_ReqSearchStateInfo
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_080_RetSearchStateInfo>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_080_RetSearchStateInfo _msg
        )
    {
        if (_msg == null || _msg.getErrorCode() != 0)
        {
            // The tip key is "#*ErrorType_" plus the code cast to EWCGErrorType. A code with a
            // named enum member gives that name; an unnamed code such as 9999 gives
            // "#*ErrorType_9999".
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ErrorType_" + (EWCGErrorType)_msg.getErrorCode()));
        }
        else
        {
            // On success the search type is handed to the check-ready manager.
            WCGSingleton<LANRARIACheckReadyMgr>.instance.retQuertSearchState(_msg.getSearchType());
        }
    }
}
// 请求确认准备进入战斗界面的信息
public class WCGGSSubDealer_002_081_ReqQueryCheckReadyState
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_081_RetQueryCheckReadyState>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_081_RetQueryCheckReadyState _msg
        )
    {
        if (_msg == null || _msg.getErrCode() != 0)
        {
            // Same error-tip scheme as the search state reply, built from getErrCode.
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ErrorType_" + (EWCGErrorType)_msg.getErrCode()));
        }
        else
        {
            // Dungeon id, player list and remaining time in milliseconds are passed together to
            // refresh the check-ready info.
            WCGSingleton<LANRARIACheckReadyMgr>.instance.updataPlayerInfo(_msg.getDungeonId(), _msg.getPlayerList(), _msg.getRemainTimeMs());
        }
    }
}

// 客户端请求确认战斗匹配状态返回
public class WCGGSSubDealer_002_082_ReqCheckReadyConfirm
    : WCGSubDealer<ZALSALIO.p002_MatchOp.ZALSALIO_002_082_RetCheckReadyConfirm>
{
    /// <summary>
    /// The body is empty, so the confirm reply has no client effect here.
    /// </summary>
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p002_MatchOp.ZALSALIO_002_082_RetCheckReadyConfirm _msg
        )
    {

    }
}
