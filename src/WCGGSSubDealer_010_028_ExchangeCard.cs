/*
 * Queues an ExchangeCardPlayerOp with the tick before the group id, the reverse of most dealers
 * here, and a fixed 0x01 after each card id.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;
using UnityEngine;

public class WCGGSSubDealer_010_028_ExchangeCard : WCGSubDealer<ZALSALIO_010_028_ExchangeCard>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_028_ExchangeCard _msg)
    {
        ExchangeCardPlayerOp.AddCommand(_msg.getOpBattleTickTime(), _msg.getGroupId(), _msg.getSrcId(), 0x01, _msg.getTargetId(), 0x01);
    }
}
