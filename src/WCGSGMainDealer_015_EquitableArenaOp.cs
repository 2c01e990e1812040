/*
 * Registers the equitable arena sub-dealers after passing 15 and 60 to the base constructor. The
 * list holds 001 to 008 and 010 in the Ret group, then 050 as the single On entry.
 */
using PelneVia;

public class WCGSGMainDealer_015_EquitableArenaOp : ALBasicProtocolMainOrderDealer
{
    public WCGSGMainDealer_015_EquitableArenaOp() : base(15, 60)
    {
        regDealer(new WCGGSSubDealer_015_001_RetQueryEquitableArenaInfo());

        regDealer(new WCGGSSubDealer_015_002_RetPickUpEquitableArenaPhasePrize());

        regDealer(new WCGGSSubDealer_015_003_RetPickUpEquitableArenaBalanceBox());

        regDealer(new WCGGSSubDealer_015_004_RetOpenEquitableArena());

        regDealer(new WCGGSSubDealer_015_005_RetJoinEquitableArenaMatch());

        regDealer(new WCGGSSubDealer_015_006_RetSetEquitableArenaTeamLineup());

        regDealer(new WCGGSSubDealer_015_007_RetConfirmEquitableArenaReady());

        regDealer(new WCGGSSubDealer_015_008_RetQueryEquitableArenaConfirmingInfo());

        // 009 is not registered, so 010 follows 008.
        regDealer(new WCGGSSubDealer_015_010_RetQueryEquitableArenaInfoOfType());

        regDealer(new WCGGSSubDealer_015_050_OnUpdateEquitableArenaInfo());
    }
}
