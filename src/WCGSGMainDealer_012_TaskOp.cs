/*
 * Registers the task sub-dealers after passing 12 and 20 to the base constructor. Entries 001 to
 * 008 form the Ret group, and the On group follows from 010.
 */
using PelneVia;

public class WCGSGMainDealer_012_TaskOp : ALBasicProtocolMainOrderDealer
{
    public WCGSGMainDealer_012_TaskOp() : base(12, 20)
    {
        regDealer(new WCGGSSubDealer_012_001_RetTaskList());

        regDealer(new WCGGSSubDealer_012_002_RetPickUpTaskPrize());

        regDealer(new WCGGSSubDealer_012_003_RetTaskActiveBoxInfo());

        regDealer(new WCGGSSubDealer_012_004_RetPickUpTaskActiveBoxPrize());

        regDealer(new WCGGSSubDealer_012_005_RetSwitchTask());

        regDealer(new WCGGSSubDealer_012_006_RetConfirmSwitchTask());

        regDealer(new WCGGSSubDealer_012_007_RetRefreshTask());

        regDealer(new WCGGSSubDealer_012_008_RetAddNewTask());

        // The On group uses 010 and then 012 to 016, leaving 009 and 011 unregistered.
        regDealer(new WCGGSSubDealer_012_010_OnTaskActiveFetchNumUpdated());

        regDealer(new WCGGSSubDealer_012_012_OnRefreshAddNewTasks());

        regDealer(new WCGGSSubDealer_012_013_OnTaskAdd());

        regDealer(new WCGGSSubDealer_012_014_OnTaskRemoved());

        regDealer(new WCGGSSubDealer_012_015_OnTaskCounterChged());

        regDealer(new WCGGSSubDealer_012_016_OnTaskReplaceRefChged());
    }


}
