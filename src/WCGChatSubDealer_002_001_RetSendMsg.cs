/*
 * Handles the reply to a chat send. A positive error code shows a translated tip whose key ends in
 * that code (code 3 gives "#*send_chat_msg_error_3"), while zero or negative codes need no
 * handling.
 */
using GS2GC.p002_MsgOp;


/// <summary>  协议处理实例
	/// 
	/// 创建时间: 2013-12-10
	/// </summary>
public class WCGChatSubDealer_002_001_RetSendMsg : WCGSubDealer<MCCGS2GC_002_001_RetSendMsg> {


    public WCGChatSubDealer_002_001_RetSendMsg() : base() {
    }

    protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer,MCCGS2GC_002_001_RetSendMsg _msg) {
        
        // 操作处理 	
                      
        	// 判断是否返回错误码 	
			if (_msg.getErrCode() > 0) {
				WCGGGUIWndCenterTips.instance.showTextInfo
          (WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Concat("#*send_chat_msg_error_", _msg.getErrCode())));
				return;
			}
      
			// 执行成功,这边不需要处理
    }

}
