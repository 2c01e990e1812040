/*
 * Queues an Actor3DPlayerOp from the battle tick, the serialized actor and the operation id of a
 * click, and passes no group id.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

//点击Actor触发新的操作
public class WCGGSSubDealer_010_013_DoActorOperation : WCGSubDealer<ZALSALIO_010_013_DoActorOperation>
{
    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_013_DoActorOperation _msg)
    {
		Actor3DPlayerOp.AddCommand(_msg.getOpBattleTickTime(), _msg.getActorSerialize(), _msg.getOperationId());
	}
}
