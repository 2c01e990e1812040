/*
 * Relays a custom game invitation to the custom battle protocol manager: the invite serial, room
 * id, inviter name, dungeon id and maximum player count are read from the notice and passed in
 * that order, which must match the manager's parameter list.
 */
using ZALSALIO;

public class WCGGSSubDealer_008_037_OnCustomGameInvited : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_037_OnCustomGameInvited>
{
	public WCGGSSubDealer_008_037_OnCustomGameInvited()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_037_OnCustomGameInvited _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.onCustomGameInvited(_msg.getInviteSerialize(), _msg.getRoomId(),
		                                                                      _msg.getInviterName (),
		                                                                      _msg.getDungeonId (),
		                                                                      _msg.getMaxPlayerNum ());
	}
}
