/*
 * Registers the query and save client data sub-dealers, 001 and 002, after passing 11 and 20 to
 * the base constructor.
 */
using PelneVia;

public class WCGSGMainDealer_011_ClientDataOp : ALBasicProtocolMainOrderDealer
{
    public WCGSGMainDealer_011_ClientDataOp() : base(11, 20)
    {
        regDealer(new WCGGSSubDealer_011_001_ReqQueryClientData());

        regDealer(new WCGGSSubDealer_011_002_ReqSaveClientData());
    }


}
