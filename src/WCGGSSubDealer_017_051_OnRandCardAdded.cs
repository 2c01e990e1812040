/*
 * Forwards a server notice that a card was added to the player's random picks, handing its actor
 * info to the random-card manager.
 */
using UnityEngine;
using OBLANOR.p017_CasualOp;



/// <summary>
/// 017_051 我方随机选牌新增卡牌通知
/// </summary>
public class WCGGSSubDealer_017_051_OnRandCardAdded : WCGSubDealer<ZALSALIO_017_051_OnRandCardAdded>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer,
		ZALSALIO_017_051_OnRandCardAdded _msg)
	{
        WCGSingleton<WCGRandomCardsMgr>.instance.AddMyCard(_msg.getActorInfo());
	}
}
