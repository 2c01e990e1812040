/*
 * Sets a player's loading progress, keyed by uid, on the battle preparation window when the server
 * reports it, and ignores a null message.
 */
using PelneVia;
using UnityEngine;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// 开战玩家加载进度返回消息
/// </summary>
public class WCGGSSubDealer_010_052_RetPlayerLoadingProcess : WCGSubDealer<ZALSALIO_010_052_RetPlayerLoadingProcess>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_052_RetPlayerLoadingProcess _msg)
    {
        if (_msg == null)
        {
            return;
        }
        WCGGGUIWndBattlePreparation.instance.setLoadingProgress(_msg.getUid(),_msg.getLoadingProgress());
    }
}
