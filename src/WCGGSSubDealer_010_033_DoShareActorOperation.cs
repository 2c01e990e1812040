/*
 * Queues a ShareActor3DPlayerOp for a shared actor click; it matches the plain actor click but
 * appends the acting group id last.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// 玩家共享战斗点击操作
/// </summary>
public class WCGGSSubDealer_010_033_DoShareActorOperation : WCGSubDealer<ZALSALIO_010_033_DoShareActorOperation>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_010_033_DoShareActorOperation _msg)
    {
        ShareActor3DPlayerOp.AddCommand(_msg.getOpBattleTickTime(), _msg.getActorSerialize(), _msg.getOperationId(), _msg.getGroupId());
    }
}
