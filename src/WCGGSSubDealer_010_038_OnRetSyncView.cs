/*
 * Forwards a teammate group's view centre X/Z and scale to
 * WCGBattleTeamMatesPerspectiveMgr.teamMateViewChg, and ignores a null message.
 */
using PelneVia;
using UnityEngine;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// 9.前端完善联队视野系统(积分联赛) 同步联队视野
/// </summary>
public class WCGGSSubDealer_010_038_OnRetSyncView : WCGSubDealer<ZALSALIO_010_038_RetSyncView>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_038_RetSyncView _msg)
    {
        if (_msg == null)
        {
            return;
        }
        WCGBattleTeamMatesPerspectiveMgr.instance.teamMateViewChg(_msg.getGroupid(), _msg.getCenterX(), _msg.getCenterZ(), _msg.getScale());
    }
}
