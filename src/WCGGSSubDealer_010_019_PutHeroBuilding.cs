/*
 * Queues a PutHeroBuildingPlayerOp for a hero-building placement; unlike PutHero it passes the
 * hero id rather than a hero actor id, along with X/Y.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;
using UnityEngine;

/// <summary>
/// 8小时之间的战斗 出怪回合 PutHeroBuilding类型协议
/// </summary>
public class WCGGSSubDealer_010_019_PutHeroBuilding : WCGSubDealer<ZALSALIO_010_019_PutHeroBuilding>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_019_PutHeroBuilding _msg)
    {
        PutHeroBuildingPlayerOp.AddCommand(_msg.getGroupId(), _msg.getOpBattleTickTime(), _msg.getHeroId(), _msg.getPutX(), _msg.getPutY());
    }
}
