/*
 * Queues an UnlockHeroPlayerOp with the group, the battle tick and the hero actor id from the
 * unlock-hero message; no position is involved.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;
using UnityEngine;

/// <summary>
/// 8小时之间的战斗 出怪回合 UnlockHero类型协议
/// </summary>
public class WCGGSSubDealer_010_020_UnlockHero : WCGSubDealer<ZALSALIO_010_020_UnlockHero>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_020_UnlockHero _msg)
    {
        UnlockHeroPlayerOp.AddCommand(_msg.getGroupId(), _msg.getOpBattleTickTime(), _msg.getHeroActorId());
    }
}
