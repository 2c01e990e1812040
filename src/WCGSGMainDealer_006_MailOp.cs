/*
 * Registers six mail sub-dealers, 001 to 006, then 020 (OnAddMail), after passing 6 and 20 to the
 * base constructor.
 */
using PelneVia;

public class WCGSGMainDealer_006_MailOp : ALBasicProtocolMainOrderDealer
{
    public WCGSGMainDealer_006_MailOp() : base(6, 20)
    {
        regDealer(new WCGGSSubDealer_006_001_ReqMailList());

        regDealer(new WCGGSSubDealer_006_002_ReqReadMail());

        regDealer(new WCGGSSubDealer_006_003_ReqPickUpMail());

        regDealer(new WCGGSSubDealer_006_004_ReqQuickPickUpMail());

        regDealer(new WCGGSSubDealer_006_005_ReqDelmail());

        regDealer(new WCGGSSubDealer_006_006_ReqQuickDelMail());

        regDealer(new WCGGSSubDealer_006_020_OnAddMail()); 
    }
}
