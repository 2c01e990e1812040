/*
 * Queues a MiniMapRemarkPlayerOp with the tick, the group and the X and Z position, casting the
 * raw remark type to EWCGMapRemark before queuing.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

public class WCGGSSubDealer_010_029_MapRemark:WCGSubDealer<ZALSALIO_010_029_MapRemark>
{
	protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_029_MapRemark _msg)
	{
		MiniMapRemarkPlayerOp.AddCommand(_msg.getOpBattleTickTime(), _msg.getGroupId(),_msg.getPosX(), _msg.getPosZ(), (EWCGMapRemark)_msg.getRemarkType());
	}
}
