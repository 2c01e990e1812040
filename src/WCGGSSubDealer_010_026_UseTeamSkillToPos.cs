/*
 * Queues a UseSkillToPosPlayerOp for a team skill aimed at a map point, passing the group, the
 * battle tick, X and Y, and then the skill id.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;
/// <summary>
/// 8小时之间的战斗 出怪回合 UseTeamSkillToPos类型协议
/// </summary>
public class WCGGSSubDealer_010_026_UseTeamSkillToPos : WCGSubDealer<ZALSALIO_010_026_UseTeamSkillToPos>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_026_UseTeamSkillToPos _msg)
    {
        UseSkillToPosPlayerOp.AddCommand(_msg.getGroupId(), _msg.getOpBattleTickTime(), _msg.getX(), _msg.getY(), _msg.getSkillId());
    }
}
