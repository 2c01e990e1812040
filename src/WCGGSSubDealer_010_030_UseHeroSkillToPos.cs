/*
 * Queues a UseHeroSkillToPosPlayerOp; the argument order is group, tick, skill id, hero sid, then
 * X and Y, which differs from the team-skill variant.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// 8小时之间的战斗 出怪回合 UseHeroSkillToPos类型协议
/// </summary>
public class WCGGSSubDealer_010_030_UseHeroSkillToPos : WCGSubDealer<ZALSALIO_010_030_UseHeroSkillToPos>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_030_UseHeroSkillToPos _msg)
    {
        UseHeroSkillToPosPlayerOp.AddCommand(_msg.getGroupId(), _msg.getOpBattleTickTime(), _msg.getSkillId(), _msg.getHeroSid(), _msg.getX(), _msg.getY());
    }
}
