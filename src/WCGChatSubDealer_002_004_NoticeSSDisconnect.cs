/*
 * Handles this notice by unsetting the chat session in LANRARIAChatInfo and then at once asking to
 * join a session again, in that order.
 */
using GS2GC.p002_MsgOp;


/// <summary>  协议处理实例
	/// 
	/// 创建时间: 2013-12-10
	/// </summary>
public class WCGChatSubDealer_002_004_NoticeSSDisconnect : WCGSubDealer<MCCGS2GC_002_004_NoticeSSDisconnect> {

  public WCGChatSubDealer_002_004_NoticeSSDisconnect() : base() {
  }

  protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer,MCCGS2GC_002_004_NoticeSSDisconnect _msg) {

    LANRARIAChatInfo.instance.unsetSession();
    LANRARIAChatInfo.instance.reqJoinSession();
  }

}
