/*
 * Registers the player buff sub-dealers after passing 22 and 100 to the base constructor: 001 and
 * 002, then removed, update and add at 051 to 053.
 */
using PelneVia;

public class WCGSGMainDealer_022_PlayerBuffOp : ALBasicProtocolMainOrderDealer
{
    public WCGSGMainDealer_022_PlayerBuffOp() : base(22, 100)
    {
        regDealer(new WCGGSSubDealer_022_001_RetBuffList());
        regDealer(new WCGGSSubDealer_022_002_RetGetBuffInfo());

        regDealer(new WCGGSSubDealer_022_051_OnBuffRemoved());
        regDealer(new WCGGSSubDealer_022_052_OnBuffUpdate());
        regDealer(new WCGGSSubDealer_022_053_OnBuffAdd());
    }
}
