/*
 * Handles the reply to leaving observation: a nonzero error code is logged and stops the handler;
 * code 0 calls roomDisbanded first, then runs the audience scene's back action.
 */
using UnityEngine;

public class WCGGSSubDealer_008_017_RetExitOb : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_017_RetExitOb>
{
    protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_017_RetExitOb _msg)
    {
        if (_msg.getErrCode() != 0)
        {
            Debug.LogError(_msg.getErrCode());
            return;
        }
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.roomDisbanded();
        _ATWCGBasicUIScene<WCGGUISceneAudience>.instance.executeBackAction();
    }
}
