/*
 * Registers the guild sub-dealers after passing 14 and 200 to the base constructor; 200 is the
 * largest second argument among these main dealers. The Ret group covers membership, applications,
 * settings, chat and donations. The On group from 100 covers guild, member and chat updates.
 */
using PelneVia;

public class WCGSGMainDealer_014_GuildOp : ALBasicProtocolMainOrderDealer
{
    public WCGSGMainDealer_014_GuildOp() : base(14, 200)
    {
        // The numbers 001 to 024 skip only 013, so 014 follows 012 directly.
        regDealer(new WCGGSSubDealer_014_001_RetPlayerGuildInfo());

        regDealer(new WCGGSSubDealer_014_002_RetQueryGuildList());

        regDealer(new WCGGSSubDealer_014_003_RetRequestJoinGuildList());

        regDealer(new WCGGSSubDealer_014_004_RetJoinGuild());

        regDealer(new WCGGSSubDealer_014_005_RetCancelJoinGuild());

        regDealer(new WCGGSSubDealer_014_006_RetCreateGuild());

        regDealer(new WCGGSSubDealer_014_007_RetSearchGuild());

        regDealer(new WCGGSSubDealer_014_008_RetGuildMemberList());

        regDealer(new WCGGSSubDealer_014_009_RetTransferGuildMaster());

        regDealer(new WCGGSSubDealer_014_010_RetLeaveGuild());

        regDealer(new WCGGSSubDealer_014_011_RetKickOutMember());

        regDealer(new WCGGSSubDealer_014_012_RetChangeMemberPost());

        regDealer(new WCGGSSubDealer_014_014_RetDisbandGuild());

        regDealer(new WCGGSSubDealer_014_015_RetGuildApplyList());

        regDealer(new WCGGSSubDealer_014_016_RetDealGuildApply());

        regDealer(new WCGGSSubDealer_014_017_RetLoadGuildChatList());

        regDealer(new WCGGSSubDealer_014_018_RetSendGuildChat());

        regDealer(new WCGGSSubDealer_014_019_RetChangeGuildName());

        regDealer(new WCGGSSubDealer_014_020_RetChangeGuildIcon());

        // 019 to 024 each register the sub-dealer for one guild setting: name, icon, national,
        // join grades, join limit and manifesto.
        regDealer(new WCGGSSubDealer_014_021_RetChangeGuildNational());

        regDealer(new WCGGSSubDealer_014_022_RetChangeGuildJoinGrades());

        regDealer(new WCGGSSubDealer_014_023_RetChangeGuildJoinLimit());

        regDealer(new WCGGSSubDealer_014_024_RetChangeGuildManifesto());

        // 030 to 039 form the daily sign and donation group, registered without gaps. 038 is named
        // ReRemove, not Ret.
        regDealer(new WCGGSSubDealer_014_030_RetGuildDailySign());

        regDealer(new WCGGSSubDealer_014_031_RetGuildReqDonateList());

        regDealer(new WCGGSSubDealer_014_032_RetGuildDonateLogList());

        regDealer(new WCGGSSubDealer_014_033_RetSendGuildDonate());

        regDealer(new WCGGSSubDealer_014_034_RetDoGuildDonate());

        regDealer(new WCGGSSubDealer_014_035_RetGuildReqDonate());

        regDealer(new WCGGSSubDealer_014_036_RetGuildDonateLog());

        regDealer(new WCGGSSubDealer_014_037_RetRefreshDonateTotalTimeTag());

        regDealer(new WCGGSSubDealer_014_038_ReRemoveGuildDonateReq());

        regDealer(new WCGGSSubDealer_014_039_RetRefreshDonatePoint());

        // The On group starts at 100 and runs to 110 without gaps.
        regDealer(new WCGGSSubDealer_014_100_OnUpdateGuildInfo());

        regDealer(new WCGGSSubDealer_014_101_OnRemoveGuild());

        regDealer(new WCGGSSubDealer_014_102_OnAddGuildApply());

        regDealer(new WCGGSSubDealer_014_103_OnRemoveGuildApply());

        regDealer(new WCGGSSubDealer_014_104_OnRefreshMember());

        regDealer(new WCGGSSubDealer_014_105_OnRemoveMember());

        regDealer(new WCGGSSubDealer_014_106_OnAddMember());

        regDealer(new WCGGSSubDealer_014_107_OnGuildChatNotify());

        regDealer(new WCGGSSubDealer_014_108_OnAddPlayerApply());

        regDealer(new WCGGSSubDealer_014_109_OnMemberOnlineStateChanged());

        // 110 is the last entry, giving 44 sub-dealers registered in all.
        regDealer(new WCGGSSubDealer_014_110_OnMemberPlayerStateChanged());
    }
}
