/*
 * Hands the queried lineup list to LANRARIABattleTeamSetting.onGetRaceTeamList, then counts one
 * step done on WCGGSClientListener.reqBeforePlayerInfoStepCounter.
 */
using UnityEngine;

public class WCGGSSubDealer_003_006_ReqQueryLineups
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_006_RetQueryLineups>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_006_RetQueryLineups _msg)
    {
        // A null message logs an error and returns.
        if (_msg == null)
        {
            Debug.LogError("error! msg == null");
            return;
        }

        WCGSingleton<LANRARIABattleTeamSetting>.instance.onGetRaceTeamList(_msg);

        // This line runs only after a non-null message was handled, so a null reply counts no
        // step.
        WCGGSClientListener.reqBeforePlayerInfoStepCounter.addDoneStepCount();
    }
    //====================================================================================================]
}
