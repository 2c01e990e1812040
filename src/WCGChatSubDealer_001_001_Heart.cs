/*
 * Handles each heartbeat reply by scheduling the static WCGChatClientListener.sendHeart after a
 * delay of 5, so heartbeats continue as a request and reply chain.
 */
using System;
using GS2GC.p001_BasicOp;


/// <summary>  协议处理实例
	/// 
	/// 创建时间: 2013-12-10
	/// </summary>
public class WCGChatSubDealer_001_001_Heart : WCGSubDealer<MCCGS2GC_001_001_RetHeart> {

  private static Action ro;
    public WCGChatSubDealer_001_001_Heart() : base() {
    }

    protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer,MCCGS2GC_001_001_RetHeart _msg) {
        
      // 延迟发送心跳
			 GarvaFen.ALMonoTaskMgr.instance.addMonoTask(
        GarvaFen.ALCommonActionMonoTask.createCommonActionTask(WCGChatClientListener.sendHeart), 5);
    }

}
