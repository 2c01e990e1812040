/*
 * Pushes the new random-selection state from the server's change notice into the random-card
 * manager through SetState.
 */
using UnityEngine;
using OBLANOR.p017_CasualOp;

/// <summary>
/// 017_053 随机选牌状态变动通知
/// </summary>
public class WCGGSSubDealer_017_053_OnRandSelectStateChged : WCGSubDealer<ZALSALIO_017_053_OnRandSelectStateChged>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer,
		ZALSALIO_017_053_OnRandSelectStateChged _msg)
	{
        WCGSingleton<WCGRandomCardsMgr>.instance.SetState(_msg.getNewState());
	}
}
