/*
 * Queues a DelProducePlayerOp for the reduce-production message, passing the group, battle tick,
 * actor id and count as received, in the same order as the add dealer.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// 8小时之间的战斗 出怪回合 fortestReplay类型协议
/// </summary>
public class WCGGSSubDealer_010_016_ReduceProduce : WCGSubDealer<ZALSALIO_010_016_ReduceProduceActor>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_016_ReduceProduceActor _msg)
    {
        DelProducePlayerOp.AddCommand(_msg.getGroupId(), _msg.getOpBattleTickTime(), _msg.getActorId(), _msg.getNum());
    }
}
