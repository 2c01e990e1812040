/*
 * Queues a Cancel3DPlayerOp when a player cancels a triggered actor operation, using the battle
 * tick, the serialized actor and the operation id.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

//  玩家主动取消已触发Actor的操作
public class WCGGSSubDealer_010_014_CancelActorOperation : WCGSubDealer<ZALSALIO_010_014_CancelActorOperation>
{
    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_014_CancelActorOperation _msg)
    {
		Cancel3DPlayerOp.AddCommand(_msg.getOpBattleTickTime(), _msg.getActorSerialize(), _msg.getOperationId());
    }
}
