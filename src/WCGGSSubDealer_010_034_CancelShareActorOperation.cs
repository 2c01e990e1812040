/*
 * Queues a CancelShare3DPlayerOp from the tick, the serialized actor and the operation id; unlike
 * the shared click it carries no group id.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

//  玩家主动取消已触发Actor的操作
public class WCGGSSubDealer_010_034_CancelShareActorOperation : WCGSubDealer<ZALSALIO_010_034_CancelShareActorOperation>
{
    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_034_CancelShareActorOperation _msg)
    {
		CancelShare3DPlayerOp.AddCommand(_msg.getOpBattleTickTime(), _msg.getActorSerialize(), _msg.getOperationId());
	}
}
