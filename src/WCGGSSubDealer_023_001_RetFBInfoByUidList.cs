/*
 * Passes the list of FB info returned for a set of user ids to the social manager.
 */
using UnityEngine;
using ZALSALIO.p023_SocialOp;
/// <summary>
/// 023_001根据UID获取FB信息返回处理
/// </summary>
public class WCGGSSubDealer_023_001_RetFBInfoByUidList : WCGSubDealer<ZALSALIO_023_001_RetFBInfoByUidList>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_023_001_RetFBInfoByUidList _msg)
	{
        WCGSingleton<WCGSocialMgr>.instance.onRetFBInfoByUidList(_msg.getFbInfos());
	}
}
