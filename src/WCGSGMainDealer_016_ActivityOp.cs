/*
 * Registers the activity and achievement sub-dealers after passing 16 and 50 to the base
 * constructor. They are registered in two blocks rather than in numeric order.
 */
using PelneVia;

public class WCGSGMainDealer_016_ActivityOp : ALBasicProtocolMainOrderDealer
{
    public WCGSGMainDealer_016_ActivityOp() : base(16, 50)
    {
        regDealer(new WCGGSSubDealer_016_001_RetActivityData());
        regDealer(new WCGGSSubDealer_016_003_RetActivityDone());

        regDealer(new WCGGSSubDealer_016_030_OnActivitySeverStateChg());
        regDealer(new WCGGSSubDealer_016_031_OnActivityDoneInfo());
        regDealer(new WCGGSSubDealer_016_032_OnActivityCounterChged());


        // The achievement block (011, 013, 041, 042) comes after the activity On entries from 030,
        // so list order here does not follow the numbers.
        regDealer(new WCGGSSubDealer_016_011_RetAchieveData());
        regDealer(new WCGGSSubDealer_016_013_RetAchieveDone());

        regDealer(new WCGGSSubDealer_016_041_OnAchieveDoneInfo());
        regDealer(new WCGGSSubDealer_016_042_OnAchieveCounterChg());
    }
}
