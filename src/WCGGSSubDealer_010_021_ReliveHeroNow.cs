/*
 * Queues a ReliveHeroNowPlayerOp for an immediate hero revive, keyed by the group, the battle tick
 * and the hero actor id from the message.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;
using UnityEngine;

/// <summary>
/// 8小时之间的战斗 出怪回合 ReliveHeroNow类型协议
/// </summary>
public class WCGGSSubDealer_010_021_ReliveHeroNow : WCGSubDealer<ZALSALIO_010_021_ReliveHeroNow>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_021_ReliveHeroNow _msg)
    {
        ReliveHeroNowPlayerOp.AddCommand(_msg.getGroupId(), _msg.getOpBattleTickTime(), _msg.getHeroActorId());
    }
}
