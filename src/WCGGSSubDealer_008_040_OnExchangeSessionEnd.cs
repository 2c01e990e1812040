/*
 * Relays the end of an exchange session, casting the numeric reason to
 * EWCGCusstomGameExchangeClose, so server reason values must line up with that enum; the source
 * and target uids follow.
 */
using ZALSALIO;

public class WCGGSSubDealer_008_040_OnExchangeSessionEnd : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_040_OnExchangeSessionEnd>
{
	public WCGGSSubDealer_008_040_OnExchangeSessionEnd()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_040_OnExchangeSessionEnd _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.onExchangeSessionEnd((EWCGCusstomGameExchangeClose) _msg.getReason(),_msg.getSrcUid(),_msg.getTargetUid());
	}
}
