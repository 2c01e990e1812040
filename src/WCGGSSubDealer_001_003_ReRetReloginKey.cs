/*
 * Copies the relogin key carried by the received message into WCGGSClientListener through
 * setReloginKey, with no other processing.
 */
using ZALSALIO.p001_BasicOp;

public class WCGGSSubDealer_001_003_ReRetReloginKey : WCGSubDealer<ZALSALIO_001_003_RetReloginKey>
{
    public WCGGSSubDealer_001_003_ReRetReloginKey()
    {

    }

    protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO_001_003_RetReloginKey _msg)
    {
        WCGGSClientListener.setReloginKey(_msg.getReloginKey());
    }
}
