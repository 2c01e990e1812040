/*
 * Builds the main-order dealer for group 1 of login-server messages and registers one sub-dealer
 * for each login-flow message type it handles.
 */
using PelneVia;

/// <summary>
/// 登录大操作
/// </summary>
public class WCGLSMainDealer_001_LoginOp : ALBasicProtocolMainOrderDealer
{
	public WCGLSMainDealer_001_LoginOp()
	:base(1, 60)
	{
		// Each handler exists only after it is registered here at construction, so a new message
		// type in this group needs its own regDealer call.
		regDealer(new WCGLSSubDealer_001_001_RetBasicInfo());	        
		regDealer(new WCGLSSubDealer_001_002_EnterGameRes());	        
		regDealer(new WCGLSSubDealer_001_003_CancelQueueRes());	        
		regDealer(new WCGLSSubDealer_001_004_EnterQueue());	        
		regDealer(new WCGLSSubDealer_001_005_RetQueueHeadIdx());
        regDealer(new WCGLSSubDealer_001_006_RetEnterSNCode());
        regDealer(new WCGLSSubDealer_001_050_OnNotifyNeedCheckSN());
        regDealer(new WCGLSSubDealer_001_051_OnNotifyNewLoginToken());
        
    }
	
}
