/*
 * Registers two sub-dealers, 001 and 002, after passing 23 and 20 to the base constructor.
 */
using PelneVia;

public class WCGSGMainDealer_023_SocialOp : ALBasicProtocolMainOrderDealer
{
    public WCGSGMainDealer_023_SocialOp() : base(23, 20)
    {
        regDealer(new WCGGSSubDealer_023_001_RetFBInfoByUidList());
        regDealer(new WCGGSSubDealer_023_002_RetFBInfoByFbIdList());
    }
}
