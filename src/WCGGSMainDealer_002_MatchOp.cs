/*
 * Registers the 002-prefixed sub-dealers, covering normal matching, team setup, invites, lineups,
 * ready checks, voice settings and member state, with the base given 2 and 100. Each sub-dealer is
 * created once here and handed to regDealer in the listed order.
 */
using PelneVia;

public class WCGGSMainDealer_002_MatchOp : ALBasicProtocolMainOrderDealer
{
    public WCGGSMainDealer_002_MatchOp()
        : base( 2, 100 )
    {
        regDealer( new WCGGSSubDealer_002_001_ReqStartNormalMatchResult() );     //	1	开始匹配的返回包
        regDealer( new WCGGSSubDealer_002_002_NormalMatchingResult() );          //	2	匹配成功的包
        regDealer( new WCGGSSubDealer_002_003_ReqCancelNormalMatchResult() );    //	3	取消匹配的返回包
        regDealer( new WCGGSSubDealer_002_004_RetBattleState() );                  //	4	发送战斗数据准备完成后的包
        // From here on entries carry no inline description; the number in each class name
        // identifies it.
        regDealer( new WCGGSSubDealer_002_005_RetTeamState() );
        regDealer( new WCGGSSubDealer_002_006_RetConfirmMatchReady() );
        regDealer( new WCGGSSubDealer_002_007_RetSetupMatchTeam() );
        regDealer( new WCGGSSubDealer_002_008_RetInvitePlayer() );
        regDealer( new WCGGSSubDealer_002_009_OnMatchInvite() );
        regDealer( new WCGGSSubDealer_002_010_RetNormalRoomInfo() );
        regDealer( new WCGGSSubDealer_002_011_RetJoinMatchTeam() );
        regDealer( new WCGGSSubDealer_002_012_OnMatchBegin() );
        regDealer( new WCGGSSubDealer_002_013_RetLeaveMatchTeam() );
        regDealer( new WCGGSSubDealer_002_014_OnMatchTeamInfoUpdate() );
        regDealer( new WCGGSSubDealer_002_015_OnLeaveMatchTeam() );
        regDealer( new WCGGSSubDealer_002_016_RetSetTeamLineup() );
        regDealer( new WCGGSSubDealer_002_017_RetSetTeamReady() );
        regDealer( new WCGGSSubDealer_002_018_RetTeamStartMatch() );
        regDealer( new WCGGSSubDealer_002_019_RetTeamKickMember() );
        regDealer( new WCGGSSubDealer_002_020_OnMatchConfirmInfoUpdate() );
        regDealer( new WCGGSSubDealer_002_021_RetChangeLineupOnConfirming() );
        regDealer( new WCGGSSubDealer_002_022_OnMatchTeamMemberLeaved() );
        regDealer( new WCGGSSubDealer_002_023_OnMatchTeamMemberAdded() );
        regDealer( new WCGGSSubDealer_002_024_OnPlayerConfirmed() );
        regDealer( new WCGGSSubDealer_002_025_OnTeamMemberLineUpdated() );
        regDealer( new WCGGSSubDealer_002_026_OnOtherRejectJoinTeam() );
        regDealer( new WCGGSSubDealer_002_027_OnCanceledSearching() );
        regDealer( new WCGGSSubDealer_002_028_OnTeamMemberSetReady() );
        // Numbering resumes at 040 after 028; 040 through 049 are On-named dealers.
        regDealer( new WCGGSSubDealer_002_040_OnPlayerStateChanged() );
        regDealer( new WCGGSSubDealer_002_041_OnMatchMemberLineUpdated()  );
        regDealer( new WCGGSSubDealer_002_042_OnPartnerEditChangedOnConfirming());
        // Three voice-setting dealers, one per stage named in the class: teaming, confirming and
        // battling.
        regDealer( new WCGGSSubDealer_002_043_OnVocieSettingChgedTeaming() );
        regDealer( new WCGGSSubDealer_002_044_OnVocieSettingChgedConfirming() );
        regDealer( new WCGGSSubDealer_002_045_OnVocieSettingChgedBattling() );
        regDealer( new WCGGSSubDealer_002_046_OnMatchMemberCardAdded() );
        // 047, 048, 081 and 082 all carry CheckReady in their names and are spread across the
        // list.
        regDealer( new WCGGSSubDealer_002_047_OnPlayerCheckReady() );
        regDealer( new WCGGSSubDealer_002_048_OnCheckReadyFailed() );
        regDealer( new WCGGSSubDealer_002_049_OnTeamMemberOnlineStateChged() );
        // The Req-named 080 to 082 group sits before 050, so find an entry by its number rather
        // than its position.
        regDealer( new WCGGSSubDealer_002_080_ReqSearchStateInfo() );
        regDealer( new WCGGSSubDealer_002_081_ReqQueryCheckReadyState() );
        regDealer( new WCGGSSubDealer_002_082_ReqCheckReadyConfirm() );
        regDealer( new WCGGSSubDealer_002_050_OnTeamMemberGradeChged() );
    }
}
