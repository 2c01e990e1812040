/*
 * Compares an actor reported by the server with the local actor of the same sid. If its ref id or
 * owning team id differs, it shows a data-sync notice and reports a timeline error.
 */
using PelneVia;
using UnityEngine;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// 版本校验消息
/// </summary>
public class WCGGSSubDealer_010_050_CheckActor : WCGSubDealer<ZALSALIO_010_050_CheckActor>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_050_CheckActor _msg)
    {
        if (_msg == null)
        {
            return;
        }

        // Skips when there is no stage, the battle has not started, or actor checking is off.
        if (_AWCGGStageBattle.instance == null || _AWCGGStageBattle.instance.BattleMgr.isBattleStart == false
            || _AWCGGStageBattle.instance.NeedCheckActor == false)
        {
            return;
        }

        WCGActorLogic _actor = _AWCGGStageBattle.instance.BattleMgr.GetActor(_msg.getSid());

        // An actor that is unknown locally is not treated as a mismatch.
        if (_actor == null)
        {
            return;
        }

        if(_actor.ActorRef.id != _msg.getActorid() || _actor.BelongTeam.GroupObj.id != _msg.getTeamid())
        {
            _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*dataerr_synching"));
            _AWCGGStageBattle.instance.onTimeLineError();
        }
    }
}
