/*
 * Turns a logged pre-building placement into a PutActorBuildingPlayerOp command carrying the
 * group, the battle tick, the actor id and the X/Y put position.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// 8小时之间的战斗 出怪回合 fortestReplay类型协议
/// </summary>
public class WCGGSSubDealer_010_011_PutPreBuilding : WCGSubDealer<ZALSALIO_010_011_PutPreBuilding>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_011_PutPreBuilding _msg)
    {
		// 大营选择建筑消息
        PutActorBuildingPlayerOp.AddCommand(_msg.getGroupId(), _msg.getOpBattleTickTime(), _msg.getActorId(), _msg.getPutX(), _msg.getPutY());
    }
}
