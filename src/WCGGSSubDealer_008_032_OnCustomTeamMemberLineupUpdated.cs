/*
 * Relays a member's lineup update: the uid and the new lineup from the server notice are handed
 * together to the custom battle protocol manager singleton, which applies them.
 */
using ZALSALIO;

public class WCGGSSubDealer_008_032_OnCustomTeamMemberLineupUpdated : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_032_OnCustomTeamMemberLineupUpdated>
{
	public WCGGSSubDealer_008_032_OnCustomTeamMemberLineupUpdated()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_032_OnCustomTeamMemberLineupUpdated _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.onCustomTeamMemberLineupUpdated(_msg.getUid(),_msg.getLineup());
	}
}
