/*
 * Resyncs the pre-battle countdown by passing the server's time left in milliseconds to the battle
 * preparation UI, the same setter the init handler uses.
 */
using ZALSALIO;

//准备开始阶段，再开始。快速倒计时（进入的时候 同步倒计时）
public class WCGGSSubDealer_010_005_ResetBattleStartTimeLeftMS : WCGSubDealer<ZALSALIO.p010_BattleOp.ZALSALIO_010_005_ResetBattleStartTimeLeftMS>
{
	public WCGGSSubDealer_010_005_ResetBattleStartTimeLeftMS()
	{		
	}
	
	//处理操作 
	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p010_BattleOp.ZALSALIO_010_005_ResetBattleStartTimeLeftMS _msg)
	{
		WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.setStartTime(_msg.getBattleStartTimeLeftMS());
	}
}
