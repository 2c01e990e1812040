/*
 * Registers the recharge sub-dealers 001 and 002 plus the 051 On entry, after passing 21 and 100
 * to the base constructor.
 */
using PelneVia;

public class WCGSGMainDealer_021_RechargeOp : ALBasicProtocolMainOrderDealer
{
    public WCGSGMainDealer_021_RechargeOp() : base(21, 100)
    {
        regDealer(new WCGGSSubDealer_021_001_RetLimitedGoods());
        regDealer(new WCGGSSubDealer_021_002_RetQueryUnRechargedOrder());

        regDealer(new WCGGSSubDealer_021_051_OnLimitedGoodUpdated());
    }
}
