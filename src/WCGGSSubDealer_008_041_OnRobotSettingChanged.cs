/*
 * Relays a robot slot setting change: slot id, race, level cast to EWCGDifficulty and the
 * random-race flag go to the custom battle protocol manager, so level numbers must map onto that
 * enum.
 */
using ZALSALIO;

public class WCGGSSubDealer_008_041_OnRobotSettingChanged : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_041_OnRobotSettingChanged>
{
	public WCGGSSubDealer_008_041_OnRobotSettingChanged()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_041_OnRobotSettingChanged _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.onRobotSettingChanged(_msg.getSlotId(), _msg.getRace(), (EWCGDifficulty) _msg.getLevel(),_msg.getIsRandomRace ());
	}
}
