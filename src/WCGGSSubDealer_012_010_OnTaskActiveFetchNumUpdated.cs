/*
 * Passes the new fetch count from the update notice to WCGTaskMgr.onTaskActiveFetchNumUpdated, and
 * ignores a null message.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p012_TaskOp;

public class WCGGSSubDealer_012_010_OnTaskActiveFetchNumUpdated : WCGSubDealer<ZALSALIO_012_010_OnTaskActiveFetchNumUpdated>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_012_010_OnTaskActiveFetchNumUpdated _msg)
    {
        if (_msg == null)
        {
            return;
        }
        WCGSingleton<WCGTaskMgr>.instance.onTaskActiveFetchNumUpdated(_msg.getNewNum());
    }
}
