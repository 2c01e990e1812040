/*
 * Queues an AddProducePlayerOp that adds getNum() to the given actor's production for a group at
 * the given battle tick.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// 8小时之间的战斗 出怪回合 fortestReplay类型协议
/// </summary>
public class WCGGSSubDealer_010_015_AddProduce : WCGSubDealer<ZALSALIO_010_015_AddProduceActor>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_015_AddProduceActor _msg)
    {
		AddProducePlayerOp.AddCommand(_msg.getGroupId(), _msg.getOpBattleTickTime(), _msg.getActorId(), _msg.getNum());
    }
}
