/*
 * Queues an AcceptSurrenderPlayerOp with the battle tick, the group id and that group's accept
 * flag from the accept-setting reply.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

public class WCGGSSubDealer_010_032_RetSetSurrenderAccept : WCGSubDealer<ZALSALIO_010_032_RetSetSurrenderAccept>
{
    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_032_RetSetSurrenderAccept _msg)
    {
        AcceptSurrenderPlayerOp.AddCommand(_msg.getOpBattleTickTime(), _msg.getGroupId(), _msg.getIsAccept());
    }
}
