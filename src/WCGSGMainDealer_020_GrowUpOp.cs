/*
 * Registers the growth sub-dealers after passing 20 and 60 to the base constructor: Ret entries
 * 001 to 003, then On entries 050 and 051.
 */
using PelneVia;

public class WCGSGMainDealer_020_GrowUpOp : ALBasicProtocolMainOrderDealer
{
    public WCGSGMainDealer_020_GrowUpOp() : base(20, 60)
    {
        regDealer(new WCGGSSubDealer_020_001_RetGrowUpInfo());
        regDealer(new WCGGSSubDealer_020_002_RetTakeReward());
        regDealer(new WCGGSSubDealer_020_003_RetTakeSubReward());
        regDealer(new WCGGSSubDealer_020_050_OnSubTaskUpdated());
        regDealer(new WCGGSSubDealer_020_051_OnEnterNextLevel());
    }
}
