/*
 * Adds a newly gained icon to the player by passing the reply's icon id to
 * playerInfo.gainUserIcon, with no null or error check on the message.
 */
using UnityEngine;

public class WCGGSSubDealer_003_054_OnPlayerGainIcon
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_054_OnPlayerGainIcon>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_054_OnPlayerGainIcon _msg)
    {
        WCGSingleton<WCGPlayerMgr>.instance.playerInfo.gainUserIcon(_msg.getIconId());

    }
    //====================================================================================================]
}
