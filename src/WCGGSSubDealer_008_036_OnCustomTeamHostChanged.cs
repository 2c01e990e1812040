/*
 * Forwards a custom team host change to the custom battle protocol manager singleton, passing only
 * the new host's uid taken from the server notice.
 */
using ZALSALIO;

public class WCGGSSubDealer_008_036_OnCustomTeamHostChanged : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_036_OnCustomTeamHostChanged>
{
	public WCGGSSubDealer_008_036_OnCustomTeamHostChanged()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_036_OnCustomTeamHostChanged _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.OnCustomTeamHostChanged(_msg.getNewHostUid());
	}
}
