/*
 * Sets up the battle scene from the battle init message, or, when the start time has already
 * passed, drops the message and asks the server for the current battle state.
 */
using UnityEngine;
using GarvaFen;
using ZALSALIO;

public class WCGGSSubDealer_010_001_BattleInitInfo : WCGSubDealer<ZALSALIO.p010_BattleOp.ZALSALIO_010_001_RetBattleInitInfo>
{
	public WCGGSSubDealer_010_001_BattleInitInfo()
	{
		
	}
	
	static System.Action sa;
	
	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p010_BattleOp.ZALSALIO_010_001_RetBattleInitInfo _msg)
	{
		// A negative time left means the battle already began, so any running battle is ended and
		// current battle info is requested; its reply goes to the current-battle-info dealer.
		if(_msg.getBattleStartTimeLeftMS() < 0L)
		{	// 战斗已经开始，丢弃本消息，重新请求正确消息
			if (_AWCGGStageBattle.instance.BattleMgr.isBattleStart)
			{
				_AWCGGStageBattle.instance.BattleMgr.end();
			}
			WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_002_ReqCurBattleInfo());
			return;
		}
		
        //初始化战斗场景
		_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.refreshSceneInfo();
        _AWCGGStageBattle.instance.initBattleUnit();

		// The camera move is queued for the next frame, after the scene refresh and battle unit
		// setup above.
		ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(delegate(){
			WCGCameraController.instance.chgCameraOrthogrphicSizeTransMoveTo(-3f, 2f, 0.5f);
		}));

		//这里修改一下倒计时的时间；
		WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.setStartTime(_msg.getBattleStartTimeLeftMS());
	}
}
