/*
 * Tells the custom battle protocol manager that the custom game is ready to start, passing on
 * unchanged the countdown value carried by the server notice.
 */
using ZALSALIO;

public class WCGGSSubDealer_008_034_OnCustomGameReadyToStart : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_034_OnCustomGameReadyToStart>
{
	public WCGGSSubDealer_008_034_OnCustomGameReadyToStart()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_034_OnCustomGameReadyToStart _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.OnCustomGameReadyToStart(_msg.getCountDown());
	}
}
