/*
 * Handles the battle-end message in a fixed order. It logs the first winning group and copies
 * per-team statistics onto the live teams unless the battle is a replay. It then refreshes the
 * music, runs the end-of-battle UI, passes the winner list to the stage and hands the whole
 * message to the result manager.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;
using UnityEngine;

/// <summary>
/// 8小时之间的战斗 出怪回合 fortestReplay类型协议
/// </summary>
public class WCGGSSubDealer_010_017_BattleEnd : WCGSubDealer<ZALSALIO_010_017_BattleEnd>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_017_BattleEnd _msg)
    {
        if (null == _msg.getWinGroupIds() || _msg.getWinGroupIds().Count == 0)
        {
            Debug.LogError("win group id is null");
        }
        else
        {
            Debug.Log("get Battle Res! First Win Group Id: " + _msg.getWinGroupIds()[0]);
        }

        var tmpTeamStasticsList = _msg.getTeamStastics();


        // Without a stage instance nothing after the logging runs, including the result manager
        // call.
        if (null == _AWCGGStageBattle.instance) return;
        if(_AWCGGStageBattle.instance.IsReplay == false)
        {
            //如果不是回放
            for (int i = 0; i < tmpTeamStasticsList.Count; i++)
            {
                Common.ZALSALIO_Stastics_TeamDataItem _teamData = tmpTeamStasticsList[i];
                WCGBattleTeam _team = _AWCGGStageBattle.instance.BattleMgr.GetTeam(_teamData.getGroupId());
                // Group ids with no matching team are skipped.
                if (_team != null)
                {
                    _team.setDataWithTeamDataInfo(_teamData);
                }
            }
        }

        WCGBattlePlayAudioMgr.instance.refreshBgmState();
        _AWCGGStageBattle.instance.onBattleEndUIFunc();
        _AWCGGStageBattle.instance.doServerBattleEnd(_msg.getWinGroupIds());
        WCGSingleton<BattleResultMgr>.instance.onGetBattleEnd(_msg);
    }
}
