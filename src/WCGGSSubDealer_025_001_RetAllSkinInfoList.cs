/*
 * Loads the complete skin list by passing the non-null reply to the card skin manager.
 */
using UnityEngine;
using ZALSALIO.p025_SkinOp;
/// <summary>
/// 025_001皮肤返回处理
/// </summary>
public class WCGGSSubDealer_025_001_RetAllSkinInfoList : WCGSubDealer<ZALSALIO_025_001_RetAllSkinInfoList>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_025_001_RetAllSkinInfoList _msg)
	{
		if(_msg == null)
		{
			return;
		}
        WCGSingleton<WCGCardSkinMgr>.instance.RetAllSkinInfoList(_msg);
	}
}
