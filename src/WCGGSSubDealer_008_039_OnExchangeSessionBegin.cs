/*
 * Relays the start of a slot exchange session: the timeout in seconds and the source and target
 * uids go, in that order, to the custom battle protocol manager singleton.
 */
using ZALSALIO;

public class WCGGSSubDealer_008_039_OnExchangeSessionBegin : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_039_OnExchangeSessionBegin>
{
	public WCGGSSubDealer_008_039_OnExchangeSessionBegin()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_039_OnExchangeSessionBegin _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.onExchangeSessionBegin(_msg.getTimeOutSec(),_msg.getSrcUid(),_msg.getTargetUid());
	}
}
