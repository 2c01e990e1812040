/*
 * Passes active-box info to WCGTaskMgr and then counts one completed step on the player-info
 * request counter, as the task list reply does.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p012_TaskOp;

public class WCGGSSubDealer_012_003_RetTaskActiveBoxInfo : WCGSubDealer<ZALSALIO_012_003_RetTaskActiveBoxInfo>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_012_003_RetTaskActiveBoxInfo _msg)
    {
        if (_msg == null)
        {
            return;
        }
        WCGSingleton<WCGTaskMgr>.instance.onRetTaskActiveBoxInfo(_msg);
		WCGGSClientListener.reqPlayerInfoStepCounter.addDoneStepCount();
	}
}
