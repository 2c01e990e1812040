/*
 * Starts the live battle by queuing a mono task with a 0.5f time argument; when it runs it needs a
 * stage and a player able to enter battle state, then begins at the server's tick time.
 */
using ZALSALIO;
using GarvaFen;
using UnityEngine;

//处理房间 开始 战斗 命令
public class WCGGSSubDealer_010_003_BattleStart : WCGSubDealer<ZALSALIO.p010_BattleOp.ZALSALIO_010_003_BattleStart>
{
	public WCGGSSubDealer_010_003_BattleStart()
	{		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p010_BattleOp.ZALSALIO_010_003_BattleStart _msg)
	{
		ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(delegate() {
			if(_AWCGGStageBattle.instance != null)
			{
				//如果这里不能回退，就返回。（比如正在进入新场景）
				if(!WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.tryChgToState(new WCGPlayerBattleState(0L))){
					return ;
				}
				_AWCGGStageBattle.instance.beginBattle(_msg.getCurBattleTickTime());
			}
		}),0.5f);
	}
}
