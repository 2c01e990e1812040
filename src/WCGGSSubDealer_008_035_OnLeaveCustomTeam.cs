/// <summary>
/// Forwards a leave-team notice to the custom battle protocol manager, casting the slot id to int
/// and passing the kicked flag so a kick can be handled apart from other leaves.
/// </summary>
public class WCGGSSubDealer_008_035_OnLeaveCustomTeam : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_035_OnLeaveCustomTeam>
{
	public WCGGSSubDealer_008_035_OnLeaveCustomTeam()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_035_OnLeaveCustomTeam _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.onLeaveCustomTeam((int)_msg.getSlotId(), _msg.getIsKicked());
	}
}
