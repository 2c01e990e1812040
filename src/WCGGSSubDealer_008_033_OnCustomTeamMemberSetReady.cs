/*
 * Relays a ready-state change: the member's uid and ready flag from the server notice go to the
 * custom battle protocol manager singleton, and this dealer keeps no state.
 */
using UnityEngine;

public class WCGGSSubDealer_008_033_OnCustomTeamMemberSetReady : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_033_OnCustomTeamMemberSetReady>
{
	public WCGGSSubDealer_008_033_OnCustomTeamMemberSetReady()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_033_OnCustomTeamMemberSetReady _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.onCustomTeamMemberSetReady(_msg.getUid(),_msg.getIsReady());
	}
}
