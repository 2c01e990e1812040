/*
 * Registers the friend, friend application, recommendation, friend chat and recent game
 * sub-dealers. The constructor passes 7 and 50 to its base and creates each sub-dealer as a fresh
 * instance.
 */
using PelneVia;

public class WCGSGMainDealer_007_FriendOp : ALBasicProtocolMainOrderDealer
{
    public WCGSGMainDealer_007_FriendOp() : base(7, 50)
    {
        // The names from 001 to 014 run without gaps. Of these, 010 to 012 are named Req rather
        // than Ret.
        regDealer(new WCGGSSubDealer_007_001_RetFriendList());

        regDealer(new WCGGSSubDealer_007_002_RetFriendAppList());

        regDealer(new WCGGSSubDealer_007_003_RetAcceptFriendApp());

        regDealer(new WCGGSSubDealer_007_004_RetReCommandList());

        regDealer(new WCGGSSubDealer_007_005_RetApplyForAdd());

        regDealer(new WCGGSSubDealer_007_006_RetRejectFriendApp());

        regDealer(new WCGGSSubDealer_007_007_RetDeleteRecommend());

        regDealer(new WCGGSSubDealer_007_008_RetDeleteFriend());

        regDealer(new WCGGSSubDealer_007_009_RetSearchAndApplyForFriend());

        regDealer(new WCGGSSubDealer_007_010_ReqLoadFriendChatList());

        regDealer(new WCGGSSubDealer_007_011_ReqSendFriendChat());

        regDealer(new WCGGSSubDealer_007_012_ReqSetCurrentChatFriend());

        regDealer(new WCGGSSubDealer_007_013_RetIsApplying());

        regDealer(new WCGGSSubDealer_007_014_RetRecentGamelist());

        // The On group starts at 030 and skips 039, going straight from 038 to 040.
        regDealer(new WCGGSSubDealer_007_030_OnAddNewFriend());

        regDealer(new WCGGSSubDealer_007_031_OnAddNewApp());

        regDealer(new WCGGSSubDealer_007_032_OnAddNewRecommend());

        regDealer(new WCGGSSubDealer_007_033_OnRemoveOneFriend());

        regDealer(new WCGGSSubDealer_007_034_OnRemoveOneApp());

        regDealer(new WCGGSSubDealer_007_035_OnRemoveOneRecommend());

        regDealer(new WCGGSSubDealer_007_036_OnFriendOnlineStateChanged());

        regDealer(new WCGGSSubDealer_007_037_OnFriendPlayerStateChanged());

        regDealer(new WCGGSSubDealer_007_038_OnFriendInfoChanged());

        regDealer(new WCGGSSubDealer_007_040_OnFriendChatNotify());

        // 041 to 045 are the recent game updates that go with the 014 recent game list registered
        // above.
        regDealer(new WCGGSSubDealer_007_041_OnRecentGameOnlineStateChanged());

        regDealer(new WCGGSSubDealer_007_042_OnRecentGameStateChanged());

        regDealer(new WCGGSSubDealer_007_043_OnRecentGameInfoChanged());

        regDealer(new WCGGSSubDealer_007_044_OnRemoveOneRecentGame());

        // 045 is the last entry, giving 29 sub-dealers registered in all.
        regDealer(new WCGGSSubDealer_007_045_OnAddNewRecentGame());
    }

}
