/// <summary>
/// Forwards a rejected join-team notice to the custom battle protocol manager with the uid and
/// player name; the reject type becomes a flag that is true only when it equals 1.
/// </summary>
public class WCGGSSubDealer_008_043_OnOtherRejectJoinTeam : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_043_OnOtherRejectJoinTeam>
{
	public WCGGSSubDealer_008_043_OnOtherRejectJoinTeam()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_043_OnOtherRejectJoinTeam _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.receiveRejectJoinTeamMsg(_msg.getUid(), 
		                          _msg.getPlayerName(),
		                          _msg.getRejectType() == 1);
	}
}
