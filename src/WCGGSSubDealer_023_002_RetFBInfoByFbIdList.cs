/*
 * Receives the FB info reply that was looked up by FB ids. No client state changes here.
 */
using UnityEngine;
using ZALSALIO.p023_SocialOp;
/// <summary>
/// 023_002根据FBID获取FB信息返回处理
/// </summary>
public class WCGGSSubDealer_023_002_RetFBInfoByFbIdList : WCGSubDealer<ZALSALIO_023_002_RetFBInfoByFbIdList>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_023_002_RetFBInfoByFbIdList _msg)
	{

	}
}
