/*
 * Prepares a replay from the same battle init message: battle units are set up and the camera
 * moves at once, with no start time check or countdown as in the live handler.
 */
using ZALSALIO;

public class WCGGSSubDealer_010_001_ReplayBattleInitInfo : WCGSubDealer<ZALSALIO.p010_BattleOp.ZALSALIO_010_001_RetBattleInitInfo>
{
	public WCGGSSubDealer_010_001_ReplayBattleInitInfo()
	{
		
	}
	
	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p010_BattleOp.ZALSALIO_010_001_RetBattleInitInfo _msg)
	{
		_AWCGGStageBattle.instance.initBattleUnit();
		WCGCameraController.instance.chgCameraOrthogrphicSizeTransMoveTo(-3f, 2f, 0.5f);
	}
}
