/*
 * Handles logic-server replies and pushes for the task, chat and guild protocol groups on the
 * client. Each class names one message type through its WCGSubDealer generic argument and
 * overrides _dealProtocolByLog for it. Every handler drops a null message. Otherwise it passes
 * message fields to a singleton manager, broadcasts a WinMsg event, or shows a translated tip, and
 * in replies that carry an error code, 0 is the success branch. The guild-info reply also sends
 * follow-up guild requests, advances a shared login step counter and sets up several SDK managers.
 * The handler classes declare no fields and keep no state of their own.
 */
using UnityEngine;


/// <summary>
///  逻辑服Client之012_任务操作相关子处理者_012_013_OnTaskAdded
/// </summary>
public class WCGGSSubDealer_012_013_OnTaskAdd : WCGSubDealer<ZALSALIO.p012_TaskOp.ZALSALIO_012_013_OnTaskAdded>
{
    /// <summary>
    /// Takes the added task's info out of the push with getTaskInfo and hands it to the task
    /// manager's onNewTaskAdd.
    /// </summary>
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p012_TaskOp.ZALSALIO_012_013_OnTaskAdded _msg)
    {
        // Every handler in this file opens with this guard. A null message is dropped silently: no
        // tip is shown and no manager is called.
        if (_msg == null)
        {
            return;
        }
        WCGSingleton<WCGTaskMgr>.instance.onNewTaskAdd(_msg.getTaskInfo());
    }
}



/// <summary>
///  逻辑服Client之012_任务操作相关子处理者_012_014_OnTaskRemoved
/// </summary>
public class WCGGSSubDealer_012_014_OnTaskRemoved : WCGSubDealer<ZALSALIO.p012_TaskOp.ZALSALIO_012_014_OnTaskRemoved>
{
    /// <summary>
    /// Only the instance id is read from the removal push. No other field of the message reaches
    /// the task manager.
    /// </summary>
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p012_TaskOp.ZALSALIO_012_014_OnTaskRemoved _msg)
    {
        if (_msg == null)
        {
            return;
        }
        WCGSingleton<WCGTaskMgr>.instance.onTaskRemoved(_msg.getInstanceId());
    }
}



/// <summary>
///  逻辑服Client之012_任务操作相关子处理者_012_015_OnTaskCounterChged
/// </summary>
public class WCGGSSubDealer_012_015_OnTaskCounterChged : WCGSubDealer<ZALSALIO.p012_TaskOp.ZALSALIO_012_015_OnTaskCounterChged>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p012_TaskOp.ZALSALIO_012_015_OnTaskCounterChged _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // Passes the instance id and the value from getNewCounter together. The handler does no
        // arithmetic on the counter itself.
        WCGSingleton<WCGTaskMgr>.instance.onTaskCounterChged(_msg.getInstanceId(), _msg.getNewCounter());
    }
}



/// <summary>
///  逻辑服Client之012_任务操作相关子处理者_012_016_OnTaskReplaceRefChged
/// </summary>
public class WCGGSSubDealer_012_016_OnTaskReplaceRefChged : WCGSubDealer<ZALSALIO.p012_TaskOp.ZALSALIO_012_016_OnTaskReplaceRefChged>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p012_TaskOp.ZALSALIO_012_016_OnTaskReplaceRefChged _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // Uses the same pairing for a replace-reference change: the instance id plus the id from
        // getToReplaceRefId.
        WCGSingleton<WCGTaskMgr>.instance.onTaskReplaceRefChged(_msg.getInstanceId(), _msg.getToReplaceRefId());
    }
}



/// <summary>
///  逻辑服Client之013_内部聊天功能协议相关子处理者_013_001_RetTeamChat
/// </summary>
public class WCGGSSubDealer_013_001_RetTeamChat : WCGSubDealer<ZALSALIO.p013_ChatOp.ZALSALIO_013_001_RetTeamChat>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p013_ChatOp.ZALSALIO_013_001_RetTeamChat _msg)
    {
        if (_msg == null)
        {
            return;
        }
    }
}



/// <summary>
///  逻辑服Client之013_内部聊天功能协议相关子处理者_013_011_OnTeamChatNotify
/// </summary>
public class WCGGSSubDealer_013_011_OnTeamChatNotify : WCGSubDealer<ZALSALIO.p013_ChatOp.ZALSALIO_013_011_OnTeamChatNotify>
{
    /// <summary>
    /// Shows an incoming chat line in the quick chat window. The sender's name is looked up in a
    /// different manager depending on the chat location.
    /// </summary>
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p013_ChatOp.ZALSALIO_013_011_OnTeamChatNotify _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // The numeric location from the message is cast straight to EWCGChatUIView. A value
        // matching none of the three cases tested below leaves the name as an empty string.
        EWCGChatUIView location = (EWCGChatUIView)_msg.getLocation();
        // Nothing happens unless the quick chat addition scene is entered. A notify that arrives
        // while it is not entered is dropped by this handler, not queued.
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.isEntered)
        {
            // Starts empty so that a failed lookup in any branch below still hands getChatDeal a
            // non-null string.
            string name = string.Empty;
            if (location == EWCGChatUIView.QUALIFYING_CHAT)
            {
                // In qualifying chat, the name comes from the match manager's lookup by the
                // sender's uid.
                name = WCGSingleton<WCGMatchMgr>.instance.getPlayerName(_msg.getUid());
            }
            else if (location == EWCGChatUIView.CUSTOM_BATTLE_CHAT)
            {
                // Custom battle chat looks the uid up across all slots. Both the slot and its
                // TeamMemberInfo must be non-null before Name is read; otherwise the name stays
                // empty.
                WCGCustomBattleSlotInfo slotInfo = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.getSlotInfoByAllUID(_msg.getUid());
                if (slotInfo != null && slotInfo.TeamMemberInfo != null)
                {
                    name = slotInfo.TeamMemberInfo.Name;
                }
                
            }
            else if (location == EWCGChatUIView.TEAM_CHAT)
            {
                // Team chat uses the team member manager. A uid that is not in the team gives
                // null, so the name stays empty.
                WCGTeamMemberInfo teamMemberInfo = WCGSingleton<WCGTeamMemberMgr>.instance.getTeamMemberInfoByUID(_msg.getUid());
                if (teamMemberInfo != null)
                {
                    name = WCGSingleton<WCGTeamMemberMgr>.instance.getTeamMemberInfoByUID(_msg.getUid()).Name;
                }                
            }
            // Reached for every location once the scene is entered. It passes the resolved or
            // empty name, the message type and the text.
            WCGGGUIWndQuickChat.instance.getChatDeal(name, _msg.getType(), _msg.getText());
        }
    }
}



/// <summary>
///  逻辑服Client之013_内部聊天功能协议相关子处理者_013_020_RetBattleQuickMessageInfo
/// </summary>
public class WCGGSSubDealer_013_020_RetBattleQuickMessageInfo : WCGSubDealer<ZALSALIO.p013_ChatOp.ZALSALIO_013_020_RetBattleQuickMessageInfo>
{
    /// <summary>
    /// Replaces the battle quick-message list with the id list from a query reply.
    /// </summary>
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p013_ChatOp.ZALSALIO_013_020_RetBattleQuickMessageInfo _msg)
    {
        if (_msg == null)
        {
            return;
        }
        WCGSingleton<WCGBattleCommunicationMgr>.instance.onUpdateQuickMessageList(_msg.getIdList());
    }
}



/// <summary>
///  逻辑服Client之013_内部聊天功能协议相关子处理者_013_021_RetChangeBattleQuickMessageInfo
/// </summary>
public class WCGGSSubDealer_013_021_RetChangeBattleQuickMessageInfo : WCGSubDealer<ZALSALIO.p013_ChatOp.ZALSALIO_013_021_RetChangeBattleQuickMessageInfo>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p013_ChatOp.ZALSALIO_013_021_RetChangeBattleQuickMessageInfo _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // A nonzero code shows a one-button dialog and returns before the list is touched, so a
        // failed change leaves the current quick-message list as it was. The text key is built
        // from the code: error 2 gives "#*quick_message_error_2". The button label comes from
        // "#*ok".
        if (_msg.getErrCode() != 0)
        {
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*quick_message_error_{0}", _msg.getErrCode())), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"), null);
            return;
        }
        // On success the reply's id list goes through the same onUpdateQuickMessageList call as
        // the query reply above, so both paths end in the same update.
        WCGSingleton<WCGBattleCommunicationMgr>.instance.onUpdateQuickMessageList(_msg.getIdList());
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_001_RetPlayerGuildInfo
/// </summary>
public class WCGGSSubDealer_014_001_RetPlayerGuildInfo : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_001_RetPlayerGuildInfo>
{
    /// <summary>
    /// Handles the player's guild info reply and drives the steps after it. First the guild data is
    /// stored, then follow-up guild requests go out, and last come the login step counter and SDK
    /// setup.
    /// </summary>
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_001_RetPlayerGuildInfo _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // The manager receives the reply before any HasGuild or guild check below reads it, so
        // those checks see whatever it records from this reply.
        WCGSingleton<WCGGuildMgr>.instance.onRetPlayerGuildInfo(_msg);
		if (WCGSingleton<WCGGuildMgr>.instance.HasGuild())
		{
			// Only a player whose post is MASTER requests the guild apply list; any other post
			// skips it.
			if (WCGSingleton<WCGGuildMgr>.instance.guild.guildPost == EWCGGuildPost.MASTER)
			{
				WCGSingleton<WCGGuildMgr>.instance.reqGuildApplyList();
			}
			// Chat list and member list are requested for any player with a guild. The 014_008
			// handler further down requests both donation lists each time it gets a member list,
			// so guild data loading continues from there.
			WCGSingleton<WCGGuildMgr>.instance.reqLoadGuildChatList();
			WCGSingleton<WCGGuildMgr>.instance.reqGuildMemberList();
			// The list of the player's own join requests is cleared once the player is in a guild.
			WCGSingleton<WCGGuildMgr>.instance.clearRequestJoinGuildList();
            // If the join-guild scene is open, the UI queue is rolled back as for an Esc press,
            // and then a guild view node is queued. The rollback comes first so the new node is
            // added to the rolled-back queue.
            if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneJoinGuild>.instance.isEntered)
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.GUILD));
            }
		}
		// Counts this reply as one finished step of the player-info request counter. This runs
		// whether or not the player has a guild, so the count advances on every arrival of this
		// reply.
		WCGGSClientListener.reqPlayerInfoStepCounter.addDoneStepCount();
        // From here on, SDK work runs on every guild-info reply, guild or not. The login-success
        // game event goes first, with a zero value and empty strings.
        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.reqADGameEvent(EWCGGameEventIndex.GE_LOGINGAMESERVERSUC, 0, string.Empty, string.Empty, string.Empty, string.Empty);
        // The create-role game event and the create-role processAD call are sent only while the
        // first tutorial, looked up by the id in the general config, is not done. processAD is
        // keyed by the player's UID as a string.
        if (!WCGSingleton<WCGOutCombatTutorialMgr>.instance.isTutorialDone(WCGSingleton<WCGRefCoreMgr>.instance.general.first_tutorial_id))
        {
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.reqADGameEvent(EWCGGameEventIndex.GE_CREATEROLE, 0, string.Empty, string.Empty, string.Empty, string.Empty);
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString(), EWCGMivitoPHPEventIndex.CREATEROLE, string.Empty, true, false);
        }
        // Initialises an SDK manager, sets the player's UID string as the push alias, then logs
        // the IM manager in with a null argument and clears its audio cache.
        WCGSingleton<WCGSDKAPIGoogleGameServersMgr>.instance.initSDK();
        WCGSingleton<WCGSDKAPIJPushMgr>.instance.setAlias(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString());
        WCGSingleton<WCGYouMeIMMgr>.instance.loginYouMeIM(null);
        WCGSingleton<WCGYouMeIMMgr>.instance.clearAudioCache();
        // Sets the current login type as a push tag, then adds the platform id from the login
        // config. A tag with the guild id is added only when the player has a guild.
        WCGSingleton<WCGSDKAPIJPushMgr>.instance.setTag(WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType.ToString());
        WCGSingleton<WCGSDKAPIJPushMgr>.instance.addTag(WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.platformId.ToString());
        if (WCGSingleton<WCGGuildMgr>.instance.HasGuild())
        {
            WCGSingleton<WCGSDKAPIJPushMgr>.instance.addTag(WCGSingleton<WCGGuildMgr>.instance.guild.Id.ToString());
        }
        WCGSingleton<WCGSDKAPIAIHelpMgr>.instance.setUserInfo();
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_002_RetQueryGuildList
/// </summary>
public class WCGGSSubDealer_014_002_RetQueryGuildList : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_002_RetQueryGuildList>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_002_RetQueryGuildList _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // The guild list from a query reply goes to the manager as returned by getGuildList.
        WCGSingleton<WCGGuildMgr>.instance.onRetQueryGuildList(_msg.getGuildList());
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_003_RetRequestJoinGuildList
/// </summary>
public class WCGGSSubDealer_014_003_RetRequestJoinGuildList : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_003_RetRequestJoinGuildList>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_003_RetRequestJoinGuildList _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // Same hand-off for the list of guilds the player has asked to join.
        WCGSingleton<WCGGuildMgr>.instance.onRetRequestJoinGuildList(_msg.getGuildList());
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_004_RetJoinGuild
/// </summary>
public class WCGGSSubDealer_014_004_RetJoinGuild : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_004_RetJoinGuild>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_004_RetJoinGuild _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // Error code 0 is success here. Success broadcasts the apply event and then the join-list
        // refresh event, with no tip shown.
        if (_msg.getErrCode() == 0)
        {
            WinMsg.SendMsg(WinMsgType.ON_REQ_APPLY_JOIN_GUILD);
            WinMsg.SendMsg(WinMsgType.ON_RET_REQUEST_JOIN_GUILD_LIST);
        }
        else
        {
            // A failure shows a center tip whose key is built from the code: code 5 gives
            // "#*guild_op_error_5". The guild handlers below use the same key scheme.
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*guild_op_error_{0}", _msg.getErrCode())));
        }
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_005_RetCancelJoinGuild
/// </summary>
public class WCGGSSubDealer_014_005_RetCancelJoinGuild : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_005_RetCancelJoinGuild>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_005_RetCancelJoinGuild _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // Only a failure is acted on. On success this handler returns without doing anything.
        if (_msg.getErrCode() != 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*guild_op_error_{0}", _msg.getErrCode())));
            return;
        }
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_006_RetCreateGuild
/// </summary>
public class WCGGSSubDealer_014_006_RetCreateGuild : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_006_RetCreateGuild>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_006_RetCreateGuild _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // The create event is sent before the error check and carries a bool that is true only for
        // code 0, so listeners hear about both outcomes. A failure then also shows the coded tip.
        WinMsg.SendMsg(WinMsgType.ON_GUILD_CREATE, _msg.getErrCode() == 0);
        if (_msg.getErrCode() != 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*guild_op_error_{0}", _msg.getErrCode())));
            return;
        }
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_007_RetSearchGuild
/// </summary>
public class WCGGSSubDealer_014_007_RetSearchGuild : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_007_RetSearchGuild>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_007_RetSearchGuild _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // Search results reach the manager through their own call, separate from the query list
        // above.
        WCGSingleton<WCGGuildMgr>.instance.onRetSearchGuild(_msg.getGuildList());
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_008_RetGuildMemberList
/// </summary>
public class WCGGSSubDealer_014_008_RetGuildMemberList : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_008_RetGuildMemberList>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_008_RetGuildMemberList _msg)
    {
        if (_msg == null)
        {
            return;
        }
		// After the member list is stored, the donation request list and the donation log are
		// requested. This happens on every member-list reply, so any path that asks for members
		// also reloads donation data.
		WCGSingleton<WCGGuildMgr>.instance.onRetGuildMemberList(_msg.getMemberList());
        WCGSingleton<WCGGuildMgr>.instance.reqGuildReqDonateList();
        WCGSingleton<WCGGuildMgr>.instance.reqGuildDonateLogList();
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_009_RetTransferGuildMaster
/// </summary>
public class WCGGSSubDealer_014_009_RetTransferGuildMaster : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_009_RetTransferGuildMaster>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_009_RetTransferGuildMaster _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // A nonzero code shows the coded guild error tip. Success leads to no action in this
        // handler.
        if (_msg.getErrCode() != 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*guild_op_error_{0}", _msg.getErrCode())));
            return;
        }
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_010_RetLeaveGuild
/// </summary>
public class WCGGSSubDealer_014_010_RetLeaveGuild : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_010_RetLeaveGuild>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_010_RetLeaveGuild _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // Same failure-only shape for leaving the guild; a successful leave does nothing here.
        if (_msg.getErrCode() != 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*guild_op_error_{0}", _msg.getErrCode())));
            return;
        }
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_011_RetKickOutMember
/// </summary>
public class WCGGSSubDealer_014_011_RetKickOutMember : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_011_RetKickOutMember>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_011_RetKickOutMember _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // Same failure-only shape for kicking a member.
        if (_msg.getErrCode() != 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*guild_op_error_{0}", _msg.getErrCode())));
            return;
        }
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_012_RetChangeMemberPost
/// </summary>
public class WCGGSSubDealer_014_012_RetChangeMemberPost : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_012_RetChangeMemberPost>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_012_RetChangeMemberPost _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // Same failure-only shape for changing a member's post.
        if (_msg.getErrCode() != 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*guild_op_error_{0}", _msg.getErrCode())));
            return;
        }
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_014_RetDisbandGuild
/// </summary>
public class WCGGSSubDealer_014_014_RetDisbandGuild : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_014_RetDisbandGuild>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_014_RetDisbandGuild _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // Same failure-only shape for disbanding the guild.
        if (_msg.getErrCode() != 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*guild_op_error_{0}", _msg.getErrCode())));
            return;
        }
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_015_RetGuildApplyList
/// </summary>
public class WCGGSSubDealer_014_015_RetGuildApplyList : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_015_RetGuildApplyList>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_015_RetGuildApplyList _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // The apply list goes to the manager for any non-null reply; this message has no error
        // code to check.
        WCGSingleton<WCGGuildMgr>.instance.onRetGuildApplyList(_msg.getApplyList());
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_016_RetDealGuildApply
/// </summary>
public class WCGGSSubDealer_014_016_RetDealGuildApply : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_016_RetDealGuildApply>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_016_RetDealGuildApply _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // A failed accept or reject of an application shows the coded tip; success does nothing
        // here.
        if (_msg.getErrCode() != 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*guild_op_error_{0}", _msg.getErrCode())));
            return;
        }
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_017_RetLoadGuildChatList
/// </summary>
public class WCGGSSubDealer_014_017_RetLoadGuildChatList : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_017_RetLoadGuildChatList>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_017_RetLoadGuildChatList _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // Stores the loaded guild chat list through the manager's onRetGuildChatList.
        WCGSingleton<WCGGuildMgr>.instance.onRetGuildChatList(_msg.getChatList());
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_018_RetSendGuildChat
/// </summary>
public class WCGGSSubDealer_014_018_RetSendGuildChat : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_018_RetSendGuildChat>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_018_RetSendGuildChat _msg)
    {
        if (_msg == null)
        {
            return;
        }
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_019_RetChangeGuildName
/// </summary>
public class WCGGSSubDealer_014_019_RetChangeGuildName : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_019_RetChangeGuildName>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_019_RetChangeGuildName _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // Sends the result as a one-element object array holding the success flag. It then shows
        // either the coded error tip or the shared "#*update_success" text. The event goes out
        // before the tip in both cases.
        WinMsg.SendMsg(WinMsgType.ON_GUILD_NAME_CHANGE, new object[] { _msg.getErrCode() == 0 });
        if (_msg.getErrCode() != 0)
		{
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*guild_op_error_{0}", _msg.getErrCode())));
		}
		else
		{
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*update_success"));
		}
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_020_RetChangeGuildIcon
/// </summary>
public class WCGGSSubDealer_014_020_RetChangeGuildIcon : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_020_RetChangeGuildIcon>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_020_RetChangeGuildIcon _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // Same event-then-tip order as the name change, with the icon change event.
        WinMsg.SendMsg(WinMsgType.ON_GUILD_ICON_CHANGE, new object[] { _msg.getErrCode() == 0 });
        if (_msg.getErrCode() != 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*guild_op_error_{0}", _msg.getErrCode())));
        }
        else
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*update_success"));
        }
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_021_RetChangeGuildNational
/// </summary>
public class WCGGSSubDealer_014_021_RetChangeGuildNational : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_021_RetChangeGuildNational>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_021_RetChangeGuildNational _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // Same event-then-tip order, with the national icon change event.
        WinMsg.SendMsg(WinMsgType.ON_GUILD_NATIONAL_ICON_CHANGE, new object[] { _msg.getErrCode() == 0 });
        if (_msg.getErrCode() != 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*guild_op_error_{0}", _msg.getErrCode())));
        }
        else
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*update_success"));
        }
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_022_RetChangeGuildJoinGrades
/// </summary>
public class WCGGSSubDealer_014_022_RetChangeGuildJoinGrades : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_022_RetChangeGuildJoinGrades>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_022_RetChangeGuildJoinGrades _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // Same event-then-tip order, with the join condition change event.
        WinMsg.SendMsg(WinMsgType.ON_GUILD_JOIN_CONDITION_CHANGE, new object[] { _msg.getErrCode() == 0 });
        if (_msg.getErrCode() != 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*guild_op_error_{0}", _msg.getErrCode())));
        }
        else
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*update_success"));
        }
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_023_RetChangeGuildJoinLimit
/// </summary>
public class WCGGSSubDealer_014_023_RetChangeGuildJoinLimit : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_023_RetChangeGuildJoinLimit>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_023_RetChangeGuildJoinLimit _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // Same event-then-tip order, with the join limit change event.
        WinMsg.SendMsg(WinMsgType.ON_GUILD_JOIN_LIMIT_CHANGE, new object[] { _msg.getErrCode() == 0 });
        if (_msg.getErrCode() != 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*guild_op_error_{0}", _msg.getErrCode())));
        }
        else
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*update_success"));
        }
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_024_RetChangeGuildManifesto
/// </summary>
public class WCGGSSubDealer_014_024_RetChangeGuildManifesto : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_024_RetChangeGuildManifesto>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_024_RetChangeGuildManifesto _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // Same event-then-tip order, with the manifesto change event.
        WinMsg.SendMsg(WinMsgType.on_GUILD_MANIFESTO_CHANGE, new object[] { _msg.getErrCode() == 0 });
        if (_msg.getErrCode() != 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*guild_op_error_{0}", _msg.getErrCode())));
        }
        else
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*update_success"));
        }
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_030_RetGuildDailySign
/// </summary>
public class WCGGSSubDealer_014_030_RetGuildDailySign : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_030_RetGuildDailySign>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_030_RetGuildDailySign _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // The daily sign event is broadcast before the error check, so listeners are notified even
        // when signing fails.
        WinMsg.SendMsg(WinMsgType.ON_GUILD_DAILY_SIGN);
        if (_msg.getErrCode() != 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*guild_op_error_{0}", _msg.getErrCode())));
            return;
        }
        // The sign state is written only when the player has a guild, so guild is not read without
        // one. The reply's remaining seconds until the next sign are passed along with the true
        // flag.
        if (WCGSingleton<WCGGuildMgr>.instance.HasGuild())
        {
            WCGSingleton<WCGGuildMgr>.instance.guild.setDailySignState(true, _msg.getNextSignRemainSec());
        }
    }
}



/// <summary>
///  逻辑服Client之014_工会操作相关子处理者_014_031_RetGuildReqDonateList
/// </summary>
public class WCGGSSubDealer_014_031_RetGuildReqDonateList : WCGSubDealer<ZALSALIO.p014_GuildOp.ZALSALIO_014_031_RetGuildReqDonateList>
{
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p014_GuildOp.ZALSALIO_014_031_RetGuildReqDonateList _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // A nonzero code shows the coded tip and returns, leaving the manager's donation request
        // list as it was. Only code 0 lets the new list through.
        if (_msg.getErrCode() != 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*guild_op_error_{0}", _msg.getErrCode())));
            return;
        }
        WCGSingleton<WCGGuildMgr>.instance.onRetGuildReqDonateList(_msg.getGuildReqDonateList());
    }
}
