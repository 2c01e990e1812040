/*
 * Starts a replay battle at the tick time from the start command, at once and without the player
 * state check the live handler makes; nothing happens without a stage.
 */
using ZALSALIO;

//处理战斗录像的 开始战斗 指令  
public class WCGGSSubDealer_010_003_ReplayBattleStart : WCGSubDealer<ZALSALIO.p010_BattleOp.ZALSALIO_010_003_BattleStart>
{
	public WCGGSSubDealer_010_003_ReplayBattleStart()
	{		
	}
	
	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p010_BattleOp.ZALSALIO_010_003_BattleStart _msg)
	{
		if(_AWCGGStageBattle.instance != null)
		{
			_AWCGGStageBattle.instance.beginBattle(_msg.getCurBattleTickTime());
		}
	}
}
