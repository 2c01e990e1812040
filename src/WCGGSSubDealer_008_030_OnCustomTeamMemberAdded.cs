/// <summary>
/// Forwards the slot of a newly added custom-team member from the server notice to the custom
/// battle protocol manager singleton, which does all further handling.
/// </summary>
public class WCGGSSubDealer_008_030_OnCustomTeamMemberAdded : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_030_OnCustomTeamMemberAdded>
{
	public WCGGSSubDealer_008_030_OnCustomTeamMemberAdded()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_030_OnCustomTeamMemberAdded _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.onCustomTeammemberAdd(_msg.getSlot());
	}
}
