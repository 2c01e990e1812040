using UnityEngine;
using ZALSALIO.p025_SkinOp;
/// <summary>
/// 025_004购买皮肤返回
/// </summary>
public class WCGGSSubDealer_025_004_RetBuySkin : WCGSubDealer<ZALSALIO_025_004_RetBuySkin>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_025_004_RetBuySkin _msg)
	{
		if(_msg == null)
		{
			return;
		}
        // Passes the buy-skin reply to the skin manager.
        WCGSingleton<WCGCardSkinMgr>.instance.RetBuySkin(_msg);
	}
}
