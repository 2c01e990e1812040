/*
 * Passes the slot id of a member who left the custom team from the server notice to the custom
 * battle protocol manager singleton, which handles the change.
 */
using ZALSALIO;

public class WCGGSSubDealer_008_031_OnCustomTeamMemberLeaved : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_031_OnCustomTeamMemberLeaved>
{
	public WCGGSSubDealer_008_031_OnCustomTeamMemberLeaved()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_031_OnCustomTeamMemberLeaved _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.onCustomTeamMemberLeaved(_msg.getSlotId());
	}
}
