/*
 * Receives the reply listing unrecharged orders. Apart from the null check, this handler touches
 * no client state.
 */
using UnityEngine;
using ZALSALIO.p021_RechargeOp;
/// <summary>
/// 021_002查询未成功充值订单返回处理
/// </summary>
public class WCGGSSubDealer_021_002_RetQueryUnRechargedOrder : WCGSubDealer<ZALSALIO_021_002_RetQueryUnRechargedOrder>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_021_002_RetQueryUnRechargedOrder _msg)
	{
		if(_msg == null)
		{
			return;
		}
	}
}
