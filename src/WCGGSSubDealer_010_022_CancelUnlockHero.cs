/*
 * Queues a CancelUnlockHeroPlayerOp with the group, the battle tick and the hero actor id, the
 * same arguments the unlock-hero dealer passes to its own command.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;
using UnityEngine;

/// <summary>
/// 8小时之间的战斗 出怪回合 CancelUnlockHero类型协议
/// </summary>
public class WCGGSSubDealer_010_022_CancelUnlockHero : WCGSubDealer<ZALSALIO_010_022_CancelUnlockHero>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_022_CancelUnlockHero _msg)
    {
        CancelUnlockHeroPlayerOp.AddCommand(_msg.getGroupId(), _msg.getOpBattleTickTime(), _msg.getHeroActorId());
    }
}
