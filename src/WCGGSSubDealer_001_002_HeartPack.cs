/*
 * Passes the client and server time tags of each heart pack to WCGFpsAndPingMgr. It overrides
 * _dealProtocol directly rather than the _dealProtocolByLog hook.
 */
using PelneVia;
using ZALSALIO.p001_BasicOp;

public class WCGGSSubDealer_001_002_HeartPack : _AALBasicProtocolSubOrderDealer<ZALSALIO_001_002_HeartPack>
{
    public WCGGSSubDealer_001_002_HeartPack()
    {
        
    }

    protected override void _dealProtocol(_IALProtocolDealer _dealer, ZALSALIO_001_002_HeartPack _msg)
    {
        WCGFpsAndPingMgr.instance.dealHeartPackMesg(_msg.getClientTimeTag(), _msg.getServerTimeTag());
    }
}
