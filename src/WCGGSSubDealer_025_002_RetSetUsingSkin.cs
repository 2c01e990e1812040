/*
 * Passes the set-using-skin reply to the card skin manager's RetUsingSkin, dropping a null message
 * first.
 */
using UnityEngine;
using ZALSALIO.p025_SkinOp;
/// <summary>
/// 025_002使用皮肤返回
/// </summary>
public class WCGGSSubDealer_025_002_RetSetUsingSkin : WCGSubDealer<ZALSALIO_025_002_RetSetUsingSkin>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_025_002_RetSetUsingSkin _msg)
	{
		if(_msg == null)
		{
			return;
		}
        WCGSingleton<WCGCardSkinMgr>.instance.RetUsingSkin(_msg);
	}
}
