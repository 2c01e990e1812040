/*
 * Handles incoming server messages for guild, equitable-arena, activity and achievement, and
 * card-lineup protocols. Each class binds one message type through the generic WCGSubDealer base
 * and overrides _dealProtocolByLog to act on it. Most handlers follow one shape: drop a null
 * message, turn a nonzero error code into a translated on-screen tip or dialog and stop, otherwise
 * hand the payload to a singleton manager (WCGGuildMgr, WCGEquitableArenaMgr, WCGActivityMgr,
 * WCGAchieveMgr, WCGRandomCardsMgr) or a window instance. The handlers hold no fields, so every
 * lasting effect lives in those singletons and windows.
 */
using ZALSALIO.p014_GuildOp;
using ZALSALIO.p015_EquitableArenaOp;
using ZALSALIO.p016_ActivityOp;
using OBLANOR.p017_CasualOp;

/// <summary>
/// Reply carrying the guild's donation log list, which is forwarded as-is to the guild manager.
/// </summary>
public class WCGGSSubDealer_014_032_RetGuildDonateLogList : WCGSubDealer<ZALSALIO_014_032_RetGuildDonateLogList>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_032_RetGuildDonateLogList _msg )
    {
        // A null message is ignored, so nothing below has to guard against it.
        if ( _msg == null ) { return; }

        // Nonzero codes become a text key by appending the raw number, e.g. code 5 looks up
        // "#*guild_op_error_5"; the manager is not touched on failure.
        if ( _msg.getErrCode() != 0 )
        {
            WCGGGUIWndCenterTips.instance.showTextInfo ( WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*guild_op_error_" + _msg.getErrCode() ) );
            return;
        }

        WCGSingleton<WCGGuildMgr>.instance.onRetGuildDonateLogList( _msg.getGuildDonateList() );
    }
}

/// <summary>
/// Reply to the player's own request for donations; on success it shows a confirmation, stores the
/// cooldown and notifies listeners.
/// </summary>
public class WCGGSSubDealer_014_033_RetSendGuildDonate : WCGSubDealer<ZALSALIO_014_033_RetSendGuildDonate>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_033_RetSendGuildDonate _msg )
    {
        if ( _msg == null ) { return; }
        
        if ( _msg.getErrCode() != 0 )
        {
            WCGGGUIWndCenterTips.instance.showTextInfo ( WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*guild_op_error_" + _msg.getErrCode() ) );
            return;
        }

        WCGGGUIWndCenterTips.instance.showTextInfo ( WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*send_donate_req_success" ) );
        // The server sends the seconds left until another request is allowed, and the manager
        // stores it as the send cooldown.
        WCGSingleton<WCGGuildMgr>.instance.setGuildSendDonateReqCD( _msg.getNextDonateReqRemainSec() );

        // The cooldown is stored before this broadcast, so a listener that reads it when notified
        // sees the new value.
        WinMsg.SendMsg ( WinMsgType.ON_SEND_GUILD_DONATE_REQ );
    }
}

/// <summary>
/// Reply to the player donating to someone else's request; the result only reaches the donate
/// window after the guild-match check below.
/// </summary>
public class WCGGSSubDealer_014_034_RetDoGuildDonate : WCGSubDealer<ZALSALIO_014_034_RetDoGuildDonate>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_034_RetDoGuildDonate _msg )
    {
        if ( _msg == null ) { return; }
        
        if ( _msg.getErrCode() != 0 )
        {
            WCGGGUIWndCenterTips.instance.showTextInfo ( WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*guild_op_error_" + _msg.getErrCode() ) );
            return ;
        }

        // !!还要检查是否是同一个公会的捐赠，就是过一会收到这个请求时候，可能玩家已经退出公会了。
        if ( !WCGSingleton<WCGGuildMgr>.instance.HasGuild() || WCGSingleton<WCGGuildMgr>.instance.guild.Id != _msg.getGuildId() ) { return ; }
        
        // Reached only when the player still has a guild whose Id equals the message's guild id;
        // the window is given the id of the request that was donated to.
        WCGGGUIWndGuildDonate.instance.onRetDoDonate( _msg.getReqDonateId() );
    }
}

/// <summary>
/// Pushed donation-request data, passed straight to the manager; this message has no error code
/// check.
/// </summary>
public class WCGGSSubDealer_014_035_RetGuildReqDonate : WCGSubDealer<ZALSALIO_014_035_RetGuildReqDonate>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_035_RetGuildReqDonate _msg )
    {
        if ( _msg == null ) { return; }

        WCGSingleton<WCGGuildMgr>.instance.onRetGuildReqDonate( _msg.getGuildReqDonate() );
    }
}

/// <summary>
/// Pushed record of a single donation; it updates the guild's log and, if the receiver is the local
/// player, shows who gave which card.
/// </summary>
public class WCGGSSubDealer_014_036_RetGuildDonateLog : WCGSubDealer<ZALSALIO_014_036_RetGuildDonateLog>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_036_RetGuildDonateLog _msg )
    {
        if ( _msg == null ) { return; }
        // Without a guild there is nothing to update or notify, so the message is dropped before
        // the manager sees it.
        if ( !WCGSingleton<WCGGuildMgr>.instance.HasGuild() ) { return; }

        // The donation is handed to the manager even when getGuildDonate() returns null; the null
        // check that follows only stops the tip.
        WCGSingleton<WCGGuildMgr>.instance.onRetGuildDonateLog( _msg.getGuildDonate() );

        // 增加一个提示 "玩家XX赠送你卡牌CardName"，所以以下都会执行一个玩家ID的RefObj查询
        if ( _msg.getGuildDonate() == null ) { return; }

        // The donation's request id is matched against requests held by the current guild; this
        // gives the requesting player.
        WCGGuildDonateReqInfo reqInfo = WCGSingleton<WCGGuildMgr>.instance.guild.getDonateReqInfoByReqId( _msg.getGuildDonate().getReqId() );
        // An unknown request id means there is no local requester to compare against, so no tip is
        // shown.
        if ( reqInfo == null ) { return; }
        // 只针对被捐赠的那个玩家
        if ( !WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf( reqInfo.reqPlayer.uId ) ) { return; }

        // The donated card id is resolved through the actor reference table to get a displayable
        // name.
        WCGActorRefObj actor = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef( _msg.getGuildDonate().getCardId() );
        if ( actor == null ) { return; }

        // The translated text gets two arguments in order: the donor's player name from the member
        // info, then the card name coloured by quality.
        WCGGGUIWndCenterTips.instance.showTextInfo ( WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*guild_donate_other_give_self", _msg.getGuildDonate().getGuildMemberInfo().getPlayerName(), actor.getNameWithQualityColor() ) );
    }
}

public class WCGGSSubDealer_014_037_RetRefreshDonateTotalTimeTag : WCGSubDealer<ZALSALIO_014_037_RetRefreshDonateTotalTimeTag>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_037_RetRefreshDonateTotalTimeTag _msg )
    {
        if ( _msg == null ) { return; }
    }
}

/// <summary>
/// Removes a donation request; both the guild id and the request id are passed so the manager can
/// find the entry.
/// </summary>
public class WCGGSSubDealer_014_038_ReRemoveGuildDonateReq : WCGSubDealer<ZALSALIO_014_038_ReRemoveGuildDonateReq>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_038_ReRemoveGuildDonateReq _msg )
    {
        if ( _msg == null ) { return; }

        WCGSingleton<WCGGuildMgr>.instance.onRetRemoveGuildDonateReq( _msg.getGuildId(), _msg.getReqId() );
    }
}

public class WCGGSSubDealer_014_039_RetRefreshDonatePoint : WCGSubDealer<ZALSALIO_014_039_RetRefreshDonatePoint>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_039_RetRefreshDonatePoint _msg )
    {
        if ( _msg == null ) { return; }

        // Passes the seconds remaining until donation points refresh, as given by the server.
        WCGSingleton<WCGGuildMgr>.instance.onRetRefreshDonatePoint( _msg.getNextRefreshDonatePointRemainSec() );
    }
}

public class WCGGSSubDealer_014_100_OnUpdateGuildInfo : WCGSubDealer<ZALSALIO_014_100_OnUpdateGuildInfo>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_100_OnUpdateGuildInfo _msg )
    {
        if ( _msg == null ) { return; }

        // Replaces or updates the local guild info with the pushed guild data.
        WCGSingleton<WCGGuildMgr>.instance.onUpdateGuildInfo( _msg.getGuildInfo() );
    }
}

public class WCGGSSubDealer_014_101_OnRemoveGuild : WCGSubDealer<ZALSALIO_014_101_OnRemoveGuild>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_101_OnRemoveGuild _msg )
    {
        if ( _msg == null ) { return; }

        // Handled by calling onQuitGuild; no fields of the message are read.
        WCGSingleton<WCGGuildMgr>.instance.onQuitGuild();
    }
}

public class WCGGSSubDealer_014_102_OnAddGuildApply : WCGSubDealer<ZALSALIO_014_102_OnAddGuildApply>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_102_OnAddGuildApply _msg )
    {
        if ( _msg == null ) { return; }

        // Adds a new applicant to the local guild's application list.
        WCGSingleton<WCGGuildMgr>.instance.onAddApplyPlayer( _msg.getGuildApplyInfo() );
    }
}

public class WCGGSSubDealer_014_103_OnRemoveGuildApply : WCGSubDealer<ZALSALIO_014_103_OnRemoveGuildApply>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_103_OnRemoveGuildApply _msg )
    {
        if ( _msg == null ) { return; }

        // Removes an application identified by getSId().
        WCGSingleton<WCGGuildMgr>.instance.onRemoveApply( _msg.getSId() );
    }
}

public class WCGGSSubDealer_014_104_OnRefreshMember : WCGSubDealer<ZALSALIO_014_104_OnRefreshMember>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_104_OnRefreshMember _msg )
    {
        if ( _msg == null ) { return; }

        // Passes the full member list from the server to the manager.
        WCGSingleton<WCGGuildMgr>.instance.onRefreshMembers( _msg.getMemberList() );
    }
}

public class WCGGSSubDealer_014_105_OnRemoveMember : WCGSubDealer<ZALSALIO_014_105_OnRemoveMember>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_105_OnRemoveMember _msg )
    {
        if ( _msg == null ) { return; }

        // Removes a member identified by uid.
        WCGSingleton<WCGGuildMgr>.instance.onRemoveMember( _msg.getUid() );
    }
}

public class WCGGSSubDealer_014_106_OnAddMember : WCGSubDealer<ZALSALIO_014_106_OnAddMember>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_106_OnAddMember _msg )
    {
        if ( _msg == null ) { return; }

        // Adds the single new member carried by the message.
        WCGSingleton<WCGGuildMgr>.instance.onAddNewMember( _msg.getNewMember() );
    }
}

public class WCGGSSubDealer_014_107_OnGuildChatNotify : WCGSubDealer<ZALSALIO_014_107_OnGuildChatNotify>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_107_OnGuildChatNotify _msg )
    {
        if ( _msg == null ) { return; }

        // Appends one guild chat entry.
        WCGSingleton<WCGGuildMgr>.instance.onAddChat( _msg.getChatInfo() );
    }
}

public class WCGGSSubDealer_014_108_OnAddPlayerApply : WCGSubDealer<ZALSALIO_014_108_OnAddPlayerApply>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_108_OnAddPlayerApply _msg )
    {
        if ( _msg == null ) { return; }

        // Adds a guild this player has applied to, using the guild info in the message.
        WCGSingleton<WCGGuildMgr>.instance.onAddApplyGuild( _msg.getGuildInfo() );
    }
}

public class WCGGSSubDealer_014_109_OnMemberOnlineStateChanged : WCGSubDealer<ZALSALIO_014_109_OnMemberOnlineStateChanged>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_109_OnMemberOnlineStateChanged _msg )
    {
        if ( _msg == null ) { return; }

        // Updates one member's online flag, keyed by uid.
        WCGSingleton<WCGGuildMgr>.instance.onGuildMemberOnlineStateChange( _msg.getUid(), _msg.getIsOnline() );
    }
}

public class WCGGSSubDealer_014_110_OnMemberPlayerStateChanged : WCGSubDealer<ZALSALIO_014_110_OnMemberPlayerStateChanged>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_014_110_OnMemberPlayerStateChanged _msg )
    {
        if ( _msg == null ) { return; }

        // The raw state is cast to EWCGUserState; a C# enum cast does not validate, so a value
        // with no named member passes through unchanged.
        WCGSingleton<WCGGuildMgr>.instance.onGuildMemberUserStateChange( _msg.getUid(), (EWCGUserState)_msg.getNewState() );
    }
}

#region WCGGSSubDealer_015 跨服竞技场

public class WCGGSSubDealer_015_001_RetQueryEquitableArenaInfo : WCGSubDealer<ZALSALIO_015_001_RetQueryEquitableArenaInfo>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_015_001_RetQueryEquitableArenaInfo _msg )
    {
        if ( _msg == null ) { return; }

        // Initial query reply: the whole list of arena infos goes to the manager's full
        // initialisation.
        WCGSingleton<WCGEquitableArenaMgr>.instance.realInitMgrInfo( _msg.getEquitableArenaList() );
    }
}

public class WCGGSSubDealer_015_002_RetPickUpEquitableArenaPhasePrize : WCGSubDealer<ZALSALIO_015_002_RetPickUpEquitableArenaPhasePrize>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_015_002_RetPickUpEquitableArenaPhasePrize _msg )
    {
        if ( _msg == null ) { return; }
    }
}

public class WCGGSSubDealer_015_003_RetPickUpEquitableArenaBalanceBox : WCGSubDealer<ZALSALIO_015_003_RetPickUpEquitableArenaBalanceBox>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_015_003_RetPickUpEquitableArenaBalanceBox _msg )
    {
        if ( _msg == null ) { return; }
        
        // Arena errors are cast to EWCGErrorType and shown through showErrorInfo, unlike the guild
        // handlers, which build a text key from the raw number.
        if ( _msg.getErrCode() != 0 )
        {
            WCGGGUIWndCenterTips.instance.showErrorInfo( (EWCGErrorType)_msg.getErrCode() );
            return ;
        }


        // After the box is picked up successfully, the arena detail view is hidden.
        WCGGGUIWndEquitableArena.instance.hideDetail();

    }
}

public class WCGGSSubDealer_015_004_RetOpenEquitableArena : WCGSubDealer<ZALSALIO_015_004_RetOpenEquitableArena>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_015_004_RetOpenEquitableArena _msg )
    {
        if ( _msg == null ) { return; }

        if ( _msg.getErrCode() != 0 )
        {
            WCGGGUIWndCenterTips.instance.showErrorInfo( (EWCGErrorType)_msg.getErrCode() );
            return ;
        }

        // The arena type is cast to EWCGEquitableArenaType, the manager returns its info for that
        // type, and the window opens the detail view with it.
        WCGGGUIWndEquitableArena.instance.enterEquitableArenaDetail( WCGSingleton<WCGEquitableArenaMgr>.instance.getCorrectEAInfo((EWCGEquitableArenaType)_msg.getArenaType() ) );
    }
}

public class WCGGSSubDealer_015_005_RetJoinEquitableArenaMatch : WCGSubDealer<ZALSALIO_015_005_RetJoinEquitableArenaMatch>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_015_005_RetJoinEquitableArenaMatch _msg )
    {
        // A null message and an error reply are both ignored silently here; no tip is shown for a
        // failed join.
        if ( _msg == null || _msg.getErrCode() != 0 ) { return ; }

        // On a successful join the continue button's scale is set to 0, making it zero-size.
        WCGGGUIWndEquitableArena.instance.setContineBtnScale ( 0f  );
    }
}

public class WCGGSSubDealer_015_006_RetSetEquitableArenaTeamLineup : WCGSubDealer<ZALSALIO_015_006_RetSetEquitableArenaTeamLineup>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_015_006_RetSetEquitableArenaTeamLineup _msg )
    {
        if ( _msg == null ) { return; }

    }
}

public class WCGGSSubDealer_015_007_RetConfirmEquitableArenaReady : WCGSubDealer<ZALSALIO_015_007_RetConfirmEquitableArenaReady>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_015_007_RetConfirmEquitableArenaReady _msg )
    {
        if ( _msg == null ) { return; }

    }
}

public class WCGGSSubDealer_015_008_RetQueryEquitableArenaConfirmingInfo : WCGSubDealer<ZALSALIO_015_008_RetQueryEquitableArenaConfirmingInfo>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_015_008_RetQueryEquitableArenaConfirmingInfo _msg )
    {
        if ( _msg == null ) { return; }

    }
}

public class WCGGSSubDealer_015_010_RetQueryEquitableArenaInfoOfType : WCGSubDealer<ZALSALIO_015_010_RetQueryEquitableArenaInfoOfType>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_015_010_RetQueryEquitableArenaInfoOfType _msg )
    {
        if ( _msg == null ) { return; }

        // A reply for one arena type is merged into the manager through refreshEAInfoWithType.
        WCGSingleton<WCGEquitableArenaMgr>.instance.refreshEAInfoWithType( _msg.getEquitableArena() );
    }
}


public class WCGGSSubDealer_015_050_OnUpdateEquitableArenaInfo : WCGSubDealer<ZALSALIO_015_050_OnUpdateEquitableArenaInfo>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_015_050_OnUpdateEquitableArenaInfo _msg )
    {
        if ( _msg == null ) { return; }

        // The server push goes through the same refreshEAInfoWithType call as the typed query
        // reply, so both update the manager in the same way.
        WCGSingleton<WCGEquitableArenaMgr>.instance.refreshEAInfoWithType( _msg.getEquitableArenaInfo() );
    }
}



#endregion

#region WCGGSSubDealer_016 活动和成就

public class WCGGSSubDealer_016_001_RetActivityData : WCGSubDealer<ZALSALIO_016_001_RetActivityData>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_016_001_RetActivityData _msg )
    {
        if ( _msg == null )
            return;

        // Passes the full activity list to the activity manager.
        WCGSingleton<WCGActivityMgr>.instance.onRetActivityData( _msg.getActivityInfoList() );
    }
}

public class WCGGSSubDealer_016_003_RetActivityDone : WCGSubDealer<ZALSALIO_016_003_RetActivityDone>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_016_003_RetActivityDone _msg )
    {
        if ( _msg == null )
            return;

        // Errors map to "#*Activity_error_" plus the raw code; a successful reply takes no further
        // action in this handler.
        if (_msg.getErrCode() != 0 )
        {
            WCGGGUIWndCenterTips.instance.showTextInfo ( WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*Activity_error_" + _msg.getErrCode() ) );
            return ;
        }
    }
}

public class WCGGSSubDealer_016_011_RetAchieveData : WCGSubDealer<ZALSALIO_016_011_RetAchieveData>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_016_011_RetAchieveData _msg )
    {
        if ( _msg == null )
            return;

        // Passes the full achievement list to the achievement manager.
        WCGSingleton<WCGAchieveMgr>.instance.RetAchieveList(_msg.getAchieveInfoList());
    }
}

public class WCGGSSubDealer_016_013_RetAchieveDone : WCGSubDealer<ZALSALIO_016_013_RetAchieveDone>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_016_013_RetAchieveDone _msg )
    {
        if (_msg == null)
            return;

        if(_msg.getErrCode() != 0)
        {
            // Achievement errors use a one-button message dialog instead of a passing tip: the
            // text is "#*Achieve_error_" plus the raw code, and the button label is the translated
            // "#*ok".
            WCGPMesMgr.instance.showOneBtnMes( WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Achieve_error_" + _msg.getErrCode() ),
                                       WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"),
                                      null );
            return ;
        }
    }
}

public class WCGGSSubDealer_016_030_OnActivitySeverStateChg : WCGSubDealer<ZALSALIO_016_030_OnActivitySeverStateChg>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_016_030_OnActivitySeverStateChg _msg )
    {
        if ( _msg == null )
            return;

        // Forwards the activity id, its step, that step's done time and the server done state, in
        // that order.
        WCGSingleton<WCGActivityMgr>.instance.onActivitySeverStateChg(_msg.getActivityId(), _msg.getStep(), _msg.getStepDoneTime(), _msg.getServerDoneState() );
    }
}

public class WCGGSSubDealer_016_031_OnActivityDoneInfo : WCGSubDealer<ZALSALIO_016_031_OnActivityDoneInfo>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_016_031_OnActivityDoneInfo _msg )
    {
        if ( _msg == null )
            return;

        // Replaces the activity entry with the pushed new activity info.
        WCGSingleton<WCGActivityMgr>.instance.onUpdateActivity( _msg.getNewActivityInfo() );
    }
}
public class WCGGSSubDealer_016_032_OnActivityCounterChged : WCGSubDealer<ZALSALIO_016_032_OnActivityCounterChged>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_016_032_OnActivityCounterChged _msg )
    {
        if ( _msg == null )
            return;

        // Sets the counter of one activity, keyed by activity id.
        WCGSingleton<WCGActivityMgr>.instance.onActivityCounterChg( _msg.getActivityId(), _msg.getNewCounter() );
    }
}

public class WCGGSSubDealer_016_041_OnAchieveDoneInfo : WCGSubDealer<ZALSALIO_016_041_OnAchieveDoneInfo>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_016_041_OnAchieveDoneInfo _msg )
    {
        if ( _msg == null )
            return;

        // Passes the updated achievement info to the manager's step-change handler.
        WCGSingleton<WCGAchieveMgr>.instance.onStepChg( _msg.getNewAchieveInfo() );
    }
}

public class WCGGSSubDealer_016_042_OnAchieveCounterChg : WCGSubDealer<ZALSALIO_016_042_OnAchieveCounterChged>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_016_042_OnAchieveCounterChged _msg )
    {
        if ( _msg == null )
            return;

        // Sets the counter of one achievement, keyed by achievement id.
        WCGSingleton<WCGAchieveMgr>.instance.onCounterChg( _msg.getAchieveId(), _msg.getNewCounter() );
    }
}
#endregion

#region WCGGSSubDealer_017_卡牌相关
public class WCGGSSubDealer_017_001_RetSetLineupInAll : WCGSubDealer<ZALSALIO_017_001_RetSetLineupInAll>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_017_001_RetSetLineupInAll _msg )
    {
        // These card handlers call getErrCode() with no preceding null check.
        if ( _msg.getErrCode() != 0 )
        {
            // Concatenating the enum uses its name, so a code that matches a named EWCGErrorType
            // member gives "#*ErrorType_" plus that name; an unnamed code gives the number as
            // digits.
            WCGGGUIWndCenterTips.instance.showTextInfo( WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*ErrorType_" + (EWCGErrorType)_msg.getErrCode() ) );
            return ;
        }
    }
}

public class WCGGSSubDealer_017_002_RetSetLineupInOwned : WCGSubDealer<ZALSALIO_017_002_RetSetLineupInOwned>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_017_002_RetSetLineupInOwned _msg )
    {
        if ( _msg.getErrCode() != 0 )
        {
            // Same error-key rule as the all-cards lineup reply; a successful reply does nothing
            // further here.
            WCGGGUIWndCenterTips.instance.showTextInfo( WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*ErrorType_" + (EWCGErrorType)_msg.getErrCode() ) );
            return;
        }
    }
}

public class WCGGSSubDealer_017_003_RetQueryCardChoices : WCGSubDealer<ZALSALIO_017_003_RetQueryCardChoices>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_017_003_RetQueryCardChoices _msg )
    {
        // The whole message object, not an extracted field, goes to SetBaseData, and there is no
        // error check before it.
        WCGSingleton<WCGRandomCardsMgr>.instance.SetBaseData( _msg ) ;
    }
}

public class WCGGSSubDealer_017_004_RetSelectCardChoices : WCGSubDealer<ZALSALIO_017_004_RetSelectCardChoices>
{
    protected override void _dealProtocolByLog( PelneVia._IALProtocolDealer _dealer, ZALSALIO_017_004_RetSelectCardChoices _msg )
    {
        if ( _msg.getErrCode() != 0 )
        {
            // Same enum-name error key as the lineup replies; on success this handler takes no
            // action.
            WCGGGUIWndCenterTips.instance.showTextInfo( WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*ErrorType_" + (EWCGErrorType)_msg.getErrCode() ) );
            return;
        }
    }
}
#endregion
