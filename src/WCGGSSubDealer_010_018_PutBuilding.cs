/*
 * Queues a PutBuildingPlayerOp from the building placement message, taking the group, battle tick,
 * building actor id and X/Y placement unchanged.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// 8小时之间的战斗 出怪回合 fortestReplay类型协议
/// </summary>
public class WCGGSSubDealer_010_018_PutBuilding : WCGSubDealer<ZALSALIO_010_018_PutBuilding>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_018_PutBuilding _msg)
    {
        PutBuildingPlayerOp.AddCommand(_msg.getGroupId(), _msg.getOpBattleTickTime(), _msg.getBuildingActorId(), _msg.getPutX(), _msg.getPutY());
    }
}
