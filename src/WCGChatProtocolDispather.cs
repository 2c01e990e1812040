/// <summary>  协议处理联系器
		/// 
		/// 创建时间: 2013-12-10
		/// </summary>
public class WCGChatProtocolDispather : PelneVia.ALBasicProtocolDispather {

  /** 构造函数 **/
  public WCGChatProtocolDispather() {
     // 默认初始化
     RegProtocol(new WCGChatMainDealer_001_BasicOp());
     // Only main orders 1 and 2 have dealers here.
     RegProtocol(new WCGChatMainDealer_002_MsgOp());
  }
} /** end of WCGChatProtocolDispather **/
