/*
 * Receives the single-buff info reply. This handler leaves buff state unchanged.
 */
using UnityEngine;
using ZALSALIO.p022_BuffOp;
/// <summary>
/// 022_002获取单个BUFF信息返回处理
/// </summary>

public class WCGGSSubDealer_022_002_RetGetBuffInfo : WCGSubDealer<ZALSALIO_022_002_RetGetBuffInfo>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_022_002_RetGetBuffInfo _msg)
	{
		
	}
}
