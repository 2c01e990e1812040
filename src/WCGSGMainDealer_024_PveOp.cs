/*
 * Registers the level and chapter reward sub-dealers, 001 to 006 and then On entries 050 and 051,
 * after passing 24 and 100 to the base constructor.
 */
using PelneVia;

public class WCGSGMainDealer_024_PveOp : ALBasicProtocolMainOrderDealer
{
    public WCGSGMainDealer_024_PveOp() : base(24, 100)
    {
        regDealer(new WCGGSSubDealer_024_001_RetLevelList());
        regDealer(new WCGGSSubDealer_024_002_RetChapterRewardTakenList());
        regDealer(new WCGGSSubDealer_024_003_RetCommitLevel());
        regDealer(new WCGGSSubDealer_024_004_RetTakeChapterReward());
        // 005 is the only entry here named Req.
        regDealer(new WCGGSSubDealer_024_005_ReqEnterPVELevel());
        regDealer(new WCGGSSubDealer_024_006_RetLeavePVELevel());

        regDealer(new WCGGSSubDealer_024_050_OnLevelInfoUpdated());
        regDealer(new WCGGSSubDealer_024_051_OnChapterRewardInfoUpdated());
    }
}
