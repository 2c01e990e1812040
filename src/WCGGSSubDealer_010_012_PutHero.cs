/*
 * Turns a logged hero placement into a PutHeroPlayerOp command with the group, the battle tick,
 * the hero actor id and the X/Y position, and makes no further checks.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// 8小时之间的战斗 出怪回合 战斗回放类型
/// </summary>
public class WCGGSSubDealer_010_012_PutHero : WCGSubDealer<ZALSALIO_010_012_PutHero>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_012_PutHero _msg)
    {
        PutHeroPlayerOp.AddCommand(_msg.getGroupId(), _msg.getOpBattleTickTime(), _msg.getHeroActorId(), _msg.getPutX(), _msg.getPutY());
    }
}
