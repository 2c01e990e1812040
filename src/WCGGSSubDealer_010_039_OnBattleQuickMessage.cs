/*
 * Resolves the quick-message id to its static reference and asks the stage to show it for the
 * sender's group and uid. A null message returns silently; an unknown id logs an error and shows
 * nothing.
 */
using PelneVia;
using UnityEngine;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// 战斗快捷消息
/// </summary>
public class WCGGSSubDealer_010_039_OnBattleQuickMessage : WCGSubDealer<ZALSALIO_010_039_OnBattleQuickMessage>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_039_OnBattleQuickMessage _msg)
    {
        if (_msg == null)
        {
            return;
        }
        var quickMessageRef = WCGSingleton<WCGRefCoreMgr>.instance.quickMessageMap.getRef(_msg.getMessageId());
        if (quickMessageRef == null)
        {
            Debug.LogError("找不到对应的快捷消息静态数据,messageId:  " + _msg.getMessageId());
            return;
        }
        _AWCGGStageBattle.instance.showQuickMessageNotice(_msg.getGroupId(), _msg.getUid(), quickMessageRef);
    }
}
