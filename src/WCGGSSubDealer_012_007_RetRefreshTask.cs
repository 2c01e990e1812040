/*
 * Stores the remaining refresh seconds in WCGTaskMgr before broadcasting ON_RET_REFRESH_TASK, so
 * listeners see the new value.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p012_TaskOp;

public class WCGGSSubDealer_012_007_RetRefreshTask : WCGSubDealer<ZALSALIO_012_007_RetRefreshTask>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_012_007_RetRefreshTask _msg)
    {
        if (_msg == null)
        {
            return;
        }
		WCGSingleton<WCGTaskMgr>.instance.setRemainRefreshTaskRefreshTime(_msg.getReaminSec());
        WinMsg.SendMsg(WinMsgType.ON_RET_REFRESH_TASK);
    }
}
