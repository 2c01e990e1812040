/*
 * Applies an AI-hosting change to a group through the battle manager, but only when the stage
 * exists, needs actor checks and has a battle manager.
 */
using PelneVia;
using UnityEngine;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// ai状态变更消息
/// </summary>
public class WCGGSSubDealer_010_040_OnBattleAIHosting : WCGSubDealer<ZALSALIO_010_040_OnBattleAIHosting>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_040_OnBattleAIHosting _msg)
    {
        if (_msg == null)
        {
            return;
        }

        if(_AWCGGStageBattle.instance != null && _AWCGGStageBattle.instance.NeedCheckActor && _AWCGGStageBattle.instance.BattleMgr != null)
        {
            // Any nonzero value means hosting is on; for example, 2 becomes true.
            _AWCGGStageBattle.instance.BattleMgr.battleAIhostingDeal(_msg.getGroupId(), _msg.getAiHosting() == 0 ? false : true);
        }
    }
}
