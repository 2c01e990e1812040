/*
 * Looks up the race named by a battle-face message and asks the stage to show that face for the
 * sending group. A null message stops early. An unknown race id logs an error and also stops
 * early, so no face is shown.
 */
using PelneVia;
using UnityEngine;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// 8小时之间的战斗 出怪回合 SendBattleFace类型协议
/// </summary>
public class WCGGSSubDealer_010_035_SendBattleFace : WCGSubDealer<ZALSALIO_010_035_SendBattleFace>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_035_SendBattleFace _msg)
    {
        if (_msg == null)
        {
            return;
        }

        var raceRef = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_msg.getRaceId());
        if (raceRef == null)
        {
            Debug.LogError("找不到对应的种族,raceId:  " + _msg.getRaceId());
            return;
        }
        _AWCGGStageBattle.instance.showRaceFaceInfo(_msg.getGroupId(),_msg.getFaceId(), raceRef);
    }
}
