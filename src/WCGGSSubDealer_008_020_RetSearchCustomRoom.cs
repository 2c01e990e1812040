/*
 * Passes the rooms from a custom room search reply to the room manager's onRetSearchCustomRoom; a
 * null message returns before getRooms is called.
 */
using UnityEngine;

/// <summary>
/// WCGGSSubDealer_008_020_RetSearchCustomRoom
/// @brief           自定义对战搜索房间返回
/// </summary>
public class WCGGSSubDealer_008_020_RetSearchCustomRoom : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_020_RetSearchCustomRoom>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_020_RetSearchCustomRoom _msg)
	{
		if (_msg == null) {
			return;
		}

		WCGSingleton<WCGCustomBattleRoomMgr>.instance.onRetSearchCustomRoom(_msg.getRooms());
	}
}
