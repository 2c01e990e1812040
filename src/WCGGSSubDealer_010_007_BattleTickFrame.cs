/*
 * Sets the battle manager's expected time to the server tick time minus the stage delay, e.g. tick
 * 10000 with delay 200 gives 9800; skipped while no stage or battle manager exists.
 */
using ZALSALIO;
using UnityEngine;

//逻辑心跳 服务器广播 逻辑时间
public class WCGGSSubDealer_010_007_BattleTickFrame : PelneVia._AALBasicProtocolSubOrderDealer<ZALSALIO.p010_BattleOp.ZALSALIO_010_007_BattleTickFrame>
{
	public WCGGSSubDealer_010_007_BattleTickFrame()
	{
	}
	
	protected sealed override void _dealProtocol(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p010_BattleOp.ZALSALIO_010_007_BattleTickFrame _msg)
	{
		if(_AWCGGStageBattle.instance == null || _AWCGGStageBattle.instance.BattleMgr == null){return;}

		_AWCGGStageBattle.instance.BattleMgr.setRespectTime(_msg.getTickTime() - _AWCGGStageBattle.instance.DelayTime);
	}
}
