/*
 * Hands the buff list in the reply, as one collection, to the player buff manager's retBuffList.
 */
using UnityEngine;
using ZALSALIO.p022_BuffOp;
/// <summary>
/// 022_001BUFF列表处理返回
/// </summary>
public class WCGGSSubDealer_022_001_RetBuffList : WCGSubDealer<ZALSALIO_022_001_RetBuffList>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_022_001_RetBuffList _msg)
	{
		WCGSingleton<WCGPlayerBuffMgr>.instance.retBuffList(_msg.getBuffs());
	}
}
