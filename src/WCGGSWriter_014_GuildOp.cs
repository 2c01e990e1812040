/*
 * Builds outgoing guild-operation request objects from OBLANOR.p014_GuildOp, with one static
 * factory per request type named after the numeric code in that type. Each factory allocates a new
 * request, copies its arguments in through the request's setters, and returns it without sending
 * it, so the caller decides when and whether to dispatch it. The class has no fields, so calls
 * share no state and can be made in any order. No argument is validated here: ids, strings, flags
 * and counts reach the setters exactly as given.
 */
using OBLANOR.p014_GuildOp;
using Common;

public static class WCGGSWriter_014_GuildOp
{

    
    /// <summary>
    /// No setter is called, so the request carries only its constructor defaults; the same holds
    /// for every other parameterless factory in this file.
    /// </summary>
    public static OBLANOR_014_001_ReqPlayerGuildInfo make_001_ReqPlayerGuildInfo()
    {
        OBLANOR_014_001_ReqPlayerGuildInfo retS = new OBLANOR_014_001_ReqPlayerGuildInfo();
        return retS;
    }


    public static OBLANOR_014_002_ReqQueryGuildList make_002_ReqQueryGuildList()
    {
        OBLANOR_014_002_ReqQueryGuildList retS = new OBLANOR_014_002_ReqQueryGuildList();
        return retS;
    }


    public static OBLANOR_014_003_ReqRequestJoinGuildList make_003_ReqRequestJoinGuildList()
    {
        OBLANOR_014_003_ReqRequestJoinGuildList retS = new OBLANOR_014_003_ReqRequestJoinGuildList();
        return retS;
    }


    /// <summary>
    /// Only the guild id is set. make_005_ReqCancelJoinGuild takes the same long and writes it
    /// through the same setGuildId name, so a caller can keep the id used for a join and reuse it
    /// for the cancel.
    /// </summary>
    public static OBLANOR_014_004_ReqJoinGuild make_004_ReqJoinGuild(long _guildId)
    {
        OBLANOR_014_004_ReqJoinGuild retS = new OBLANOR_014_004_ReqJoinGuild();
        retS.setGuildId( _guildId );
        return retS;
    }


    public static OBLANOR_014_005_ReqCancelJoinGuild make_005_ReqCancelJoinGuild(long _guildId)
    {
        OBLANOR_014_005_ReqCancelJoinGuild retS = new OBLANOR_014_005_ReqCancelJoinGuild();
        retS.setGuildId( _guildId );
        return retS;
    }


    /// <summary>
    /// A null _guildBase is not checked here and reaches setGuildBaseInfo as is.
    /// </summary>
    public static OBLANOR_014_006_ReqCreateGuild make_006_ReqCreateGuild(OBLANOR_GuildBaseInfo _guildBase)
    {
        OBLANOR_014_006_ReqCreateGuild retS = new OBLANOR_014_006_ReqCreateGuild();
        retS.setGuildBaseInfo( _guildBase );
        return retS;
    }


    /// <summary>
    /// The search text is forwarded unchanged, with no trimming and no null or empty check.
    /// </summary>
    public static OBLANOR_014_007_ReqSearchGuild make_007_ReqSearchGuild(string _searchTxt)
    {
        OBLANOR_014_007_ReqSearchGuild retS = new OBLANOR_014_007_ReqSearchGuild();
        retS.setSearchTxt( _searchTxt );
        return retS;
    }


    public static OBLANOR_014_008_ReqGuildMemberList make_008_ReqGuildMemberList()
    {
        OBLANOR_014_008_ReqGuildMemberList retS = new OBLANOR_014_008_ReqGuildMemberList();
        return retS;
    }


    /// <summary>
    /// _toUId goes to setToUid as given.
    /// </summary>
    public static OBLANOR_014_009_ReqTransferGuildMaster make_009_ReqTransferGuildMaster(long _toUId)
    {
        OBLANOR_014_009_ReqTransferGuildMaster retS = new OBLANOR_014_009_ReqTransferGuildMaster();
        retS.setToUid( _toUId );
        return retS;
    }


    public static OBLANOR_014_010_ReqLeaveGuild make_010_ReqLeaveGuild()
    {
        OBLANOR_014_010_ReqLeaveGuild retS = new OBLANOR_014_010_ReqLeaveGuild();
        return retS;
    }


    public static OBLANOR_014_011_ReqKickOutMember make_011_ReqKickOutMember(long _uId)
    {
        OBLANOR_014_011_ReqKickOutMember retS = new OBLANOR_014_011_ReqKickOutMember();
        retS.setUid( _uId);
        return retS;
    }


    /// <summary>
    /// The enum is cast to its underlying integer because setGuildPost takes an int, so the numeric
    /// value of the enum member is what gets sent. For example, a post whose enum value is 2 is
    /// sent as 2, and renumbering EWCGGuildPost changes what this request carries.
    /// </summary>
    public static OBLANOR_014_012_ReqChangeMemberPost make_012_ReqChangeMemberPost(long _uId, EWCGGuildPost _guildPost)
    {
        OBLANOR_014_012_ReqChangeMemberPost retS = new OBLANOR_014_012_ReqChangeMemberPost();
        retS.setUid( _uId );
        retS.setGuildPost( (int)_guildPost );
        return retS;
    }


    public static OBLANOR_014_014_ReqDisbandGuild make_014_ReqDisbandGuild()
    {
        OBLANOR_014_014_ReqDisbandGuild retS = new OBLANOR_014_014_ReqDisbandGuild();
        return retS;
    }


    public static OBLANOR_014_015_ReqGuildApplyList make_015_ReqGuildApplyList()
    {
        OBLANOR_014_015_ReqGuildApplyList retS = new OBLANOR_014_015_ReqGuildApplyList();
        return retS;
    }


    /// <summary>
    /// _sId is written with setAppSid rather than setUid, and _isAccept is passed straight through,
    /// so one factory builds both the accept and the reject case.
    /// </summary>
    public static OBLANOR_014_016_ReqDealGuildApply make_016_ReqDealGuildApply(long _sId, bool _isAccept)
    {
        OBLANOR_014_016_ReqDealGuildApply retS = new OBLANOR_014_016_ReqDealGuildApply();
        retS.setAppSid(_sId);
        retS.setIsAccept(_isAccept);
        return retS;
    }


    public static OBLANOR_014_017_ReqLoadGuildChatList make_017_ReqLoadGuildChatList()
    {
        OBLANOR_014_017_ReqLoadGuildChatList retS = new OBLANOR_014_017_ReqLoadGuildChatList();
        return retS;
    }

    /// <summary>
    /// _msgType is a plain int, unlike the enum taken by make_012_ReqChangeMemberPost, so any
    /// integer is accepted and written by setMsgType.
    /// </summary>
    public static OBLANOR_014_018_ReqSendGuildChat make_018_ReqSendGuildChat(string _chatContent, int _msgType )
    {
        OBLANOR_014_018_ReqSendGuildChat retS = new OBLANOR_014_018_ReqSendGuildChat();
        retS.setContent( _chatContent );
        retS.setMsgType( _msgType );
        return retS;
    }

    public static OBLANOR_014_019_ReqChangeGuildName make_019_ReqChangeGuildName(string _name)
    {
        OBLANOR_014_019_ReqChangeGuildName retS = new OBLANOR_014_019_ReqChangeGuildName();
        retS.setName( _name );
        return retS;
    }


    public static OBLANOR_014_020_ReqChangeGuildIcon make_020_ReqChangeGuildIcon(long _iconId)
    {
        OBLANOR_014_020_ReqChangeGuildIcon retS = new OBLANOR_014_020_ReqChangeGuildIcon();
        retS.setIcon( _iconId );
        return retS;
    }


    /// <summary>
    /// The long argument _iconId is written with setNational.
    /// </summary>
    public static OBLANOR_014_021_ReqChangeGuildNational make_021_ReqChangeGuildNational(long _iconId)
    {
        OBLANOR_014_021_ReqChangeGuildNational retS = new OBLANOR_014_021_ReqChangeGuildNational();
        retS.setNational( _iconId );
        return retS;
    }


    public static OBLANOR_014_022_ReqChangeGuildJoinGrades make_022_ReqChangeGuildJoinGrades(long _joinGrades)
    {
        OBLANOR_014_022_ReqChangeGuildJoinGrades retS = new OBLANOR_014_022_ReqChangeGuildJoinGrades();
        retS.setJoinGrades( _joinGrades );
        return retS;
    }


    /// <summary>
    /// Takes an int, while make_022_ReqChangeGuildJoinGrades takes a long; the value is written
    /// through setJoinLimt as given.
    /// </summary>
    public static OBLANOR_014_023_ReqChangeGuildJoinLimit make_023_ReqChangeGuildJoinLimit(int _joinLimt)
    {
        OBLANOR_014_023_ReqChangeGuildJoinLimit retS = new OBLANOR_014_023_ReqChangeGuildJoinLimit();
        retS.setJoinLimt( _joinLimt );
        return retS;
    }


    public static OBLANOR_014_024_ReqChangeGuildManifesto make_024_ReqChangeGuildManifesto(string _manifesto)
    {
        OBLANOR_014_024_ReqChangeGuildManifesto retS = new OBLANOR_014_024_ReqChangeGuildManifesto();
        retS.setManifesto( _manifesto );
        return retS;
    }


    /// <summary>
    /// From here through make_037_ReqRefreshDonateTotalTimeTag, every factory writes _guildId with
    /// setGuildId before any other field, so each of these requests names its guild explicitly.
    /// </summary>
    public static OBLANOR_014_030_ReqGuildDailySign make_030_ReqGuildDailySign(long _guildId )
    {
        OBLANOR_014_030_ReqGuildDailySign retS = new OBLANOR_014_030_ReqGuildDailySign();
        retS.setGuildId( _guildId );
        return retS;
    }


    public static OBLANOR_014_031_ReqGuildReqDonateList make_031_ReqGuildReqDonateList(long _guildId)
    {
        OBLANOR_014_031_ReqGuildReqDonateList retS = new OBLANOR_014_031_ReqGuildReqDonateList();
        retS.setGuildId( _guildId );
        return retS;
    }


    public static OBLANOR_014_032_ReqGuildDonateLogList make_032_ReqGuildDonateLogList(long _guildId )
    {
        OBLANOR_014_032_ReqGuildDonateLogList retS = new OBLANOR_014_032_ReqGuildDonateLogList();
        retS.setGuildId( _guildId );
        return retS;
    }


    public static OBLANOR_014_033_ReqSendGuildDonate make_033_ReqSendGuildDonate(long _guildId, long _cardId)
    {
        OBLANOR_014_033_ReqSendGuildDonate retS = new OBLANOR_014_033_ReqSendGuildDonate();
        retS.setGuildId( _guildId );
        retS.setCardId( _cardId );
        return retS;
    }


    /// <summary>
    /// make_033_ReqSendGuildDonate sets only guild and card; this factory also sets _reqDonateId
    /// and writes the three fields in the order guild, request, card.
    /// </summary>
    public static OBLANOR_014_034_ReqDoGuildDonate make_034_ReqDoGuildDonate(long _guildId, long _reqDonateId, long _cardId)
    {
        OBLANOR_014_034_ReqDoGuildDonate retS = new OBLANOR_014_034_ReqDoGuildDonate();
        retS.setGuildId( _guildId );
        retS.setReqDonateId( _reqDonateId );
        retS.setCardId( _cardId );
        return retS;
    }


    /// <summary>
    /// _timeTag is an int passed straight to setTimeTag, with no conversion from any time value.
    /// </summary>
    public static OBLANOR_014_037_ReqRefreshDonateTotalTimeTag make_037_ReqRefreshDonateTotalTimeTag(long _guildId, int _timeTag)
    {
        OBLANOR_014_037_ReqRefreshDonateTotalTimeTag retS = new OBLANOR_014_037_ReqRefreshDonateTotalTimeTag();
        retS.setGuildId( _guildId );
        retS.setTimeTag( _timeTag );
        return retS;
    }

    /// <summary>
    /// Unlike the donate factories above it, this one sets no guild id.
    /// </summary>
    public static OBLANOR_014_039_ReqRefreshDonatePoint make_039_ReqRefreshDonatePoint()
    {
        OBLANOR_014_039_ReqRefreshDonatePoint retS = new OBLANOR_014_039_ReqRefreshDonatePoint();
        return retS;
    }

}
