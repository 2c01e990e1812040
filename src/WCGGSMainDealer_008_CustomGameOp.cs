/*
 * Gathers the custom team and custom room sub-dealers under one main dealer. Its constructor hands
 * 8 and 50 to ALBasicProtocolMainOrderDealer, then registers a fresh instance of each sub-dealer
 * with regDealer. No message handling happens here: the work is done in the registered classes,
 * and this list decides which of them the base class holds.
 */
using PelneVia;

public class WCGGSMainDealer_008_CustomGameOp : ALBasicProtocolMainOrderDealer
{
    /// <summary>
    /// The 8 passed to the base matches the 008 prefix in every registered class name, so a new
    /// sub-dealer for this group should carry that prefix too.
    /// </summary>
    public WCGGSMainDealer_008_CustomGameOp() : base(8, 50)
    {
        // The class names run from 001 to 022, then jump to 030 for the On group. Of these, only
        // 021 is named Req rather than Ret.
        regDealer(new WCGGSSubDealer_008_001_RetSetupCustomTeam());

        regDealer(new WCGGSSubDealer_008_002_RetInviteIntoCustomTeam());

        regDealer(new WCGGSSubDealer_008_003_RetRejectJoinCustomTeam());

        regDealer(new WCGGSSubDealer_008_004_RetAcceptJoinCustomTeam());

        regDealer(new WCGGSSubDealer_008_005_RetSetCustomTeamLineUp());

        regDealer(new WCGGSSubDealer_008_006_RetQueryCustomTeamInfo());

        regDealer(new WCGGSSubDealer_008_007_RetAddCustomTeamRobot());

        regDealer(new WCGGSSubDealer_008_008_RetLeaveCustomTeam());

        regDealer(new WCGGSSubDealer_008_009_RetStartCustomGame());

        regDealer(new WCGGSSubDealer_008_010_RetCustomTeamSetReady());

        regDealer(new WCGGSSubDealer_008_011_RetKickCustomTeamMember());

        regDealer(new WCGGSSubDealer_008_012_RetExchangeWithSlot());

        regDealer(new WCGGSSubDealer_008_013_RetCancelExchangeWithSlot());

        regDealer(new WCGGSSubDealer_008_014_RetAgreeWithExchange());

        regDealer(new WCGGSSubDealer_008_015_RetRejectExchange());

        regDealer(new WCGGSSubDealer_008_016_RetChangeRobotSetting());

        regDealer(new WCGGSSubDealer_008_017_RetExitOb());

        regDealer(new WCGGSSubDealer_008_018_RetCustomRoomList());

        regDealer(new WCGGSSubDealer_008_019_RetConfigCustomRoom());

        regDealer(new WCGGSSubDealer_008_020_RetSearchCustomRoom());

        regDealer(new WCGGSSubDealer_008_021_ReqQuickJoinCustomRoom());

        regDealer(new WCGGSSubDealer_008_022_RetJoinCustomRoom());

        // From 030 to 047 every number in the sequence is registered once, with no gaps.
        regDealer(new WCGGSSubDealer_008_030_OnCustomTeamMemberAdded());

        regDealer(new WCGGSSubDealer_008_031_OnCustomTeamMemberLeaved());

        regDealer(new WCGGSSubDealer_008_032_OnCustomTeamMemberLineupUpdated());

        regDealer(new WCGGSSubDealer_008_033_OnCustomTeamMemberSetReady());

        regDealer(new WCGGSSubDealer_008_034_OnCustomGameReadyToStart());

        regDealer(new WCGGSSubDealer_008_035_OnLeaveCustomTeam());

        regDealer(new WCGGSSubDealer_008_036_OnCustomTeamHostChanged());

        regDealer(new WCGGSSubDealer_008_037_OnCustomGameInvited());

        regDealer(new WCGGSSubDealer_008_038_OnSlotMemberExchanged());

        regDealer(new WCGGSSubDealer_008_039_OnExchangeSessionBegin());

        regDealer(new WCGGSSubDealer_008_040_OnExchangeSessionEnd());

        regDealer(new WCGGSSubDealer_008_041_OnRobotSettingChanged());

        regDealer(new WCGGSSubDealer_008_042_OnMemberOnlineStateChanged());

        regDealer(new WCGGSSubDealer_008_043_OnOtherRejectJoinTeam());

        regDealer(new WCGGSSubDealer_008_044_OnVoiceSettingChgedCustoming());

        regDealer(new WCGGSSubDealer_008_045_OnCustomRoomSettingUpdated());

        regDealer(new WCGGSSubDealer_008_046_OnOtherCustomMemberEditStateChged());

        // 047 is the last entry, which makes forty sub-dealers registered in all.
        regDealer(new WCGGSSubDealer_008_047_OnJoinCustomRoomNeedPassword());
    }
}
