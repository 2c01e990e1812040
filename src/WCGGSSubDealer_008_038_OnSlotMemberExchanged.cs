/// <summary>
/// Forwards a slot swap to the custom battle protocol manager, passing both slot ids from the
/// server notice in the order the notice gives them.
/// </summary>
public class WCGGSSubDealer_008_038_OnSlotMemberExchanged : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_038_OnSlotMemberExchanged>
{
	public WCGGSSubDealer_008_038_OnSlotMemberExchanged()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_038_OnSlotMemberExchanged _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.onSlotMemberExchanged(_msg.getSlotId1(), _msg.getSlotId2());
	}
}
