/*
 * Hands the task list to WCGTaskMgr, then counts one finished step on the player-info request
 * counter; a null message counts nothing.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p012_TaskOp;

public class WCGGSSubDealer_012_001_RetTaskList : WCGSubDealer<ZALSALIO_012_001_RetTaskList>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_012_001_RetTaskList _msg)
    {
        if (_msg == null)
        {
            return;
        }
        WCGSingleton<WCGTaskMgr>.instance.onRetTaskList(_msg);
		WCGGSClientListener.reqPlayerInfoStepCounter.addDoneStepCount();
    }
}
