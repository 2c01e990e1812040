/*
 * Builds the two recharge query requests from OBLANOR.p021_RechargeOp. Neither sets a field, so
 * both carry only their constructor defaults.
 */
using OBLANOR.p021_RechargeOp;
using Common;

public static class WCGGSWriter_021_RechargeOp
{

    public static OBLANOR_021_001_ReqLimitedGoods make_001_ReqLimitedGoods()
    {
        OBLANOR_021_001_ReqLimitedGoods retS = new OBLANOR_021_001_ReqLimitedGoods();

        return retS;
    }

    public static OBLANOR_021_002_ReqQueryUnRechargedOrder make_002_ReqQueryUnRechargedOrder()
    {
        OBLANOR_021_002_ReqQueryUnRechargedOrder retS = new OBLANOR_021_002_ReqQueryUnRechargedOrder();

        return retS;
    }

}
