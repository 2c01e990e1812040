/*
 * Hands a non-null summon-slot list to the summon-stone manager, then marks one pre-player-info
 * step done even when the message is null.
 */
using UnityEngine;
using ZALSALIO.p018_SummonOp;

/// <summary>
/// 018_001召唤石栏位列表返回处理
/// </summary>
public class WCGGSSubDealer_018_001_RetSummonList : WCGSubDealer<ZALSALIO_018_001_RetSummonList>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_018_001_RetSummonList _msg)
	{
		if (_msg != null)
		{
			WCGSingleton<SummonStoneMgr>.instance.RetSummonList(_msg);
		}

		WCGGSClientListener.reqBeforePlayerInfoStepCounter.addDoneStepCount();

	}
}
