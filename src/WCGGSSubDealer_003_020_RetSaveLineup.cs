/*
 * Handles the save lineup reply by logging a debug line when the error code is non-zero; neither
 * outcome changes client state here.
 */
using UnityEngine;

public class WCGGSSubDealer_003_020_RetSaveLineup
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_020_RetSaveLineup>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p003_NormalOp.ZALSALIO_003_020_RetSaveLineup _msg)
    {
        // Any non-zero code logs and returns; a zero code simply ends the handler.
        if (_msg.getErrCode() != 0)
        {
            Debug.Log("---003_020_ReqSaveLineup---设置麦克风和扬声器状态失败 游戏服务端回调");
            return;
        }
    }
    //====================================================================================================]
}
