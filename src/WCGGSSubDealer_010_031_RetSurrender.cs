/*
 * Queues a SurrenderPlayerOp from the surrender reply, passing the battle tick first and the
 * surrendering group id second.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

public class WCGGSSubDealer_010_031_RetSurrender : WCGSubDealer<ZALSALIO_010_031_RetSurrender>
{
    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_031_RetSurrender _msg)
    {
        SurrenderPlayerOp.AddCommand(_msg.getOpBattleTickTime(), _msg.getGroupId());
    }
}
