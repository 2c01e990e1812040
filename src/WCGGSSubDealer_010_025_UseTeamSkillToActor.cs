/*
 * Queues a UseSkillToActorPlayerOp for a team skill aimed at an actor, passing the group, the
 * battle tick, the target actor id and the skill id.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// 8小时之间的战斗 出怪回合 UseTeamSkillToActor类型协议
/// </summary>
public class WCGGSSubDealer_010_025_UseTeamSkillToActor : WCGSubDealer<ZALSALIO_010_025_UseTeamSkillToActor>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_025_UseTeamSkillToActor _msg)
    {
        UseSkillToActorPlayerOp.AddCommand(_msg.getGroupId(), _msg.getOpBattleTickTime(), _msg.getTargetActorId(), _msg.getSkillId());
    }
}
