using PelneVia;

using GS2GC.p002_MsgOp;

/// <summary>  GS到GC的002号协议处理主条目
		/// 
		/// 创建时间: 2013-12-10
		/// </summary>
public class WCGChatMainDealer_002_MsgOp : ALBasicProtocolMainOrderDealer {

  /** 构造函数 **/
  public WCGChatMainDealer_002_MsgOp() : base(2, 10) {
     // 注册协议: 发送消息的返回 
     regDealer(new WCGChatSubDealer_002_001_RetSendMsg());
     // 注册协议: 通知发送加密数据 
     regDealer(new WCGChatSubDealer_002_002_NoticePushMsg());
     // 注册协议: 通知SS关闭 
     regDealer(new WCGChatSubDealer_002_004_NoticeSSDisconnect());
    
  }
} /** end of WCGChatMainDealer_002_MsgOp **/
