using PelneVia;

using GS2GC.p001_BasicOp;

/// <summary>  GS到GC的001号协议处理主条目
		/// 
		/// 创建时间: 2013-12-10
		/// </summary>
public class WCGChatMainDealer_001_BasicOp : ALBasicProtocolMainOrderDealer {

  /** 构造函数 **/
  public WCGChatMainDealer_001_BasicOp() : base(1, 10) {
     // 注册协议: 心跳 
     regDealer(new WCGChatSubDealer_001_001_Heart());
    
  }
} /** end of WCGChatMainDealer_001_BasicOp **/
