/*
 * Derives from the basic sub-order dealer rather than WCGSubDealer; with a battle stage present it
 * passes the battle manager and the client and server time tags to the FPS and ping manager.
 */
using ZALSALIO;

//心跳包 帧差检查 Ping 包延迟 Ping 状态机
public class WCGGSSubDealer_010_006_HeartPack : PelneVia._AALBasicProtocolSubOrderDealer<ZALSALIO.p010_BattleOp.ZALSALIO_010_006_BattleHeartPack>
{
	public WCGGSSubDealer_010_006_HeartPack()
	{		
	}

	protected sealed override void _dealProtocol(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p010_BattleOp.ZALSALIO_010_006_BattleHeartPack _msg)
	{
		if(null == _AWCGGStageBattle.instance)
			return;

		WCGFpsAndPingMgr.instance.dealRoomHeartPackMesg(_AWCGGStageBattle.instance.BattleMgr, _msg.getClientTimeTag(), _msg.getServerTimeTag());
	}
}
