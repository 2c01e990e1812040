/*
 * Forwards a non-null battle-result message to BattleResultMgr.onGetBattleResult; the battle-end
 * dealer calls onGetBattleEnd on the same manager instead.
 */
using PelneVia;
using UnityEngine;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// 战斗结果消息
/// </summary>
public class WCGGSSubDealer_010_036_OnBattleResult : WCGSubDealer<ZALSALIO_010_036_OnBattleResult>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_036_OnBattleResult _msg)
    {
        if (_msg == null)
        {
            return;
        }

        WCGSingleton<BattleResultMgr>.instance.onGetBattleResult(_msg);
    }
}
