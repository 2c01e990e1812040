/*
 * Relays a custom team member's voice setting change: the member uid and the new voice setting
 * from the server notice are passed to the custom battle protocol manager singleton.
 */
using ZALSALIO;

public class WCGGSSubDealer_008_044_OnVoiceSettingChgedCustoming : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_044_OnVoiceSettingChgedCustoming>
{
	public WCGGSSubDealer_008_044_OnVoiceSettingChgedCustoming()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_044_OnVoiceSettingChgedCustoming _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.onCustomTeamMemberVoiceChg(_msg.getUid(), _msg.getVoiceSetting());
	}
}
