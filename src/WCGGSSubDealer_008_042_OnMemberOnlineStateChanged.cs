/// <summary>
/// Forwards a team member's online or offline change, as the member uid and online flag from the
/// server notice, to the custom battle protocol manager singleton.
/// </summary>
public class WCGGSSubDealer_008_042_OnMemberOnlineStateChanged : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_042_OnMemberOnlineStateChanged>
{
	public WCGGSSubDealer_008_042_OnMemberOnlineStateChanged()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_042_OnMemberOnlineStateChanged _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.onTeamMemberOnlineStateChg(_msg.getUid(), _msg.getIsOnline());
	}
}
