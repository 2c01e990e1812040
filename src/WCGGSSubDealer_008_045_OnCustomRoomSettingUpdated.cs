/*
 * Hands the whole room-setting-updated message to the custom battle protocol manager, which reads
 * the changed settings from it itself instead of receiving single fields.
 */
using ZALSALIO;

public class WCGGSSubDealer_008_045_OnCustomRoomSettingUpdated : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_045_OnCustomRoomSettingUpdated>
{
	public WCGGSSubDealer_008_045_OnCustomRoomSettingUpdated()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_045_OnCustomRoomSettingUpdated _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.onCustomRoomSettingUpdated(_msg);
	}
}
