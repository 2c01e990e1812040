using GS2GC.p002_MsgOp;


/// <summary>  协议处理实例
	/// 
	/// 创建时间: 2013-12-10
	/// </summary>
public class WCGChatSubDealer_002_002_NoticePushMsg : WCGSubDealer<MCCGS2GC_002_002_NoticePushMsg> {

  public WCGChatSubDealer_002_002_NoticePushMsg() : base() {
  }

  protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer,MCCGS2GC_002_002_NoticePushMsg _msg) {

    // Every pushed message goes to LANRARIAChatInfo unfiltered.
    LANRARIAChatInfo.instance.recSessionMsg(_msg);
    }

}
