/*
 * Handles the basic info message in a fixed order: it first replies with reconnect info built from
 * the current received message count and marks a login step done. It then stores the server
 * resource version, a clock sample and the server timezone.
 */
using GarvaFen;
using ZALSALIO.p001_BasicOp;

public class WCGGSSubDealer_001_001_ReqBasicInfo : WCGSubDealer<ZALSALIO_001_001_RetBasicInfo>
{
    public WCGGSSubDealer_001_001_ReqBasicInfo()
    {

    }

    protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO_001_001_RetBasicInfo _msg)
    {
        WCGGSClientListener.directSendMsg(WCGGSWriter_001_BasicOp.make_020_ReconnectInfo(WCGGSMsgDealer.instance.getReceivedMsgCount()));
        WCGGSClientListener.loginStepCounter.addDoneStepCount();

        WCGGameResCore.instance.setServerResVersion(_msg.getVersion());

        // A zero time tag skips the ping update. Otherwise the local time now is paired with the
        // tag.
        if (0 != _msg.getTimeTag())
        {
            WCGFpsAndPingMgr.instance.dealHeartPackMesg(ALCommon.getNowTimeMill(), _msg.getTimeTag());
        }

        WCGSingleton<WCGGame>.instance.ServerTimeZone = _msg.getTimezone();
    }
}
