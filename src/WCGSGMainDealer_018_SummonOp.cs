/*
 * Registers seven summon sub-dealers, 001 to 007 with no gaps, after passing 18 and 40 to the base
 * constructor; none of them is named On.
 */
using PelneVia;

public class WCGSGMainDealer_018_SummonOp : ALBasicProtocolMainOrderDealer
{
    public WCGSGMainDealer_018_SummonOp() : base(18, 40)
    {
        regDealer(new WCGGSSubDealer_018_001_RetSummonList());
        regDealer(new WCGGSSubDealer_018_002_RetUnlockSummon());
        regDealer(new WCGGSSubDealer_018_003_RetAKeyOpenSummon());
        regDealer(new WCGGSSubDealer_018_004_RetOpenSummon());
        regDealer(new WCGGSSubDealer_018_005_RetSummonInfo());
        regDealer(new WCGGSSubDealer_018_006_RetSpeedUpSummon());
        regDealer(new WCGGSSubDealer_018_007_RetChgUnlock());
    }
}
