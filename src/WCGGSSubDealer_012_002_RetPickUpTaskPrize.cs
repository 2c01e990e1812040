/*
 * Handles the reply to a task prize pickup: a nonzero error code shows a localized failure tip and
 * stops there.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p012_TaskOp;

public class WCGGSSubDealer_012_002_RetPickUpTaskPrize : WCGSubDealer<ZALSALIO_012_002_RetPickUpTaskPrize>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_012_002_RetPickUpTaskPrize _msg)
    {
        if (_msg == null)
        {
            return;
        }

        if (_msg.getErrCode() != 0)
        {
            // 领取奖励失败
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*receive_reward_fail"));
            return;
        }

        // 领取奖励成功
        WinMsg.SendMsg(WinMsgType.ON_RET_PICK_UP_TASK_REWARD, new object[] { _msg.getTaskInstanceId() });
    }
}
