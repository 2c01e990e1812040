/*
 * Registers the casual mode sub-dealers after passing 17 and 100 to the base constructor.
 */
using PelneVia;

public class WCGSGMainDealer_017_CasualOp : ALBasicProtocolMainOrderDealer
{
    public WCGSGMainDealer_017_CasualOp() : base(17, 100)
    {
        regDealer(new WCGGSSubDealer_017_001_RetSetLineupInAll());
        regDealer(new WCGGSSubDealer_017_002_RetSetLineupInOwned());
        regDealer(new WCGGSSubDealer_017_003_RetQueryCardChoices());
        regDealer(new WCGGSSubDealer_017_004_RetSelectCardChoices());
        regDealer(new WCGGSSubDealer_017_005_RetChooseRace());
        regDealer(new WCGGSSubDealer_017_006_RetJoinCasualMatch());
        regDealer(new WCGGSSubDealer_017_051_OnRandCardAdded());
        regDealer(new WCGGSSubDealer_017_052_OnPendingItemsChged());
        regDealer(new WCGGSSubDealer_017_053_OnRandSelectStateChged());
        // 017 and 054, the casual stat pair, come after the 051 to 053 On entries, so list order
        // here does not follow the numbers.
        regDealer(new WCGGSSubDealer_017_017_RetCasualStatList());
        regDealer(new WCGGSSubDealer_017_054_OnCasualStatChged());
    }
}
