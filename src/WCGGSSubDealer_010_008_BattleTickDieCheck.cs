/*
 * Stores the server's die check for a tick in the battle manager, passing the tick time, die sid
 * and previous random seed as received; skipped when no stage or battle manager exists.
 */
using ZALSALIO;
using UnityEngine;

//逻辑心跳 服务器广播 非逻辑时间帧校验
public class WCGGSSubDealer_010_008_BattleTickDieCheck : PelneVia._AALBasicProtocolSubOrderDealer<ZALSALIO.p010_BattleOp.ZALSALIO_010_008_BattleTickDieCheck>
{
	public WCGGSSubDealer_010_008_BattleTickDieCheck()
	{
	}
	
	protected sealed override void _dealProtocol(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p010_BattleOp.ZALSALIO_010_008_BattleTickDieCheck _msg)
	{
		if(_AWCGGStageBattle.instance == null || _AWCGGStageBattle.instance.BattleMgr == null){return;}
		_AWCGGStageBattle.instance.BattleMgr.setNCLastCheckDieInfo(_msg.getTickTime(), _msg.getDieSid(), _msg.getPreRandSeed());
	}
}
