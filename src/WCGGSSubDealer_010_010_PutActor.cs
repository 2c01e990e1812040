/*
 * Forwards a put-actor result to PutActorPlayerOp.AddCommand with group id, battle tick time,
 * actor id, count and put position X and Y, in that order.
 */
using ZALSALIO;


public class WCGGSSubDealer_010_010_PutActor : WCGSubDealer<ZALSALIO.p010_BattleOp.ZALSALIO_010_010_PutActorRes>
{
	public WCGGSSubDealer_010_010_PutActor()
	{
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p010_BattleOp.ZALSALIO_010_010_PutActorRes _msg)
	{
		PutActorPlayerOp.AddCommand(_msg.getGroupId(), _msg.getOpBattleTickTime() ,_msg.getActorId() ,_msg.getActorCount() ,_msg.getPutX(), _msg.getPutY());
	}
}
