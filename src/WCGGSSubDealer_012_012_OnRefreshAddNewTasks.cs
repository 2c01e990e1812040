/*
 * Gives the pushed task refs to WCGTaskMgr, then sends the 007 refresh-task request built by
 * WCGGSWriter_012_TaskOp; a null message sends nothing.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p012_TaskOp;

/// <summary>
/// 任务刷新补充问题_服务器主动推取更新的任务列表
/// </summary>
public class WCGGSSubDealer_012_012_OnRefreshAddNewTasks : WCGSubDealer<ZALSALIO_012_012_OnRefreshAddNewTasks>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_012_012_OnRefreshAddNewTasks _msg)
    {
        if (_msg == null)
        {
            return;
        }
		WCGSingleton<WCGTaskMgr>.instance.onAddNewTaskNotice(_msg.getTaskRefs());
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_012_TaskOp.make_007_ReqRefreshTask());
    }
}
