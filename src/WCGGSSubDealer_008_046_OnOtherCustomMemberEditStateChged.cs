/*
 * Relays whether another custom team member is editing, passing the uid and editing flag to the
 * manager's lineup-editing handler, so the flag is taken as a lineup edit state.
 */
using ZALSALIO;

public class WCGGSSubDealer_008_046_OnOtherCustomMemberEditStateChged : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_046_OnOtherCustomMemberEditStateChged>
{
	public WCGGSSubDealer_008_046_OnOtherCustomMemberEditStateChged()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_046_OnOtherCustomMemberEditStateChged _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.onOtherCustomBattleEditingLineUp(_msg.getUid(),_msg.getIsEditing());
	}
}
