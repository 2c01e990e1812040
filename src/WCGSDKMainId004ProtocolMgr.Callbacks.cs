/*
 * Receives SDK replies for the ad and event tracking calls and forwards each result to the
 * singleton WCGSDKMainId004ProtocolMgr. None of these replies carries data, so onSuc reports true
 * and onFail reports false, and neither reads the error code or the payload string.
 */
using UnityEngine;
using LitJson;


// 返回游戏自身事件埋点
public class WCGSDK2GC_004_005_RetADGameEvent : _IWCGSDKCallbackDealer
{
//	☆☆☆数据格式☆☆
	// 
	// {
	// 无数据
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.retADGameEvent(false);
		
	}
	
	public void onSuc (string _res)
	{
        		
		// _res is not read, so any payload text is ignored and only the success flag reaches the
		// manager.
		WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.retADGameEvent(true);
	}
}
// 返回 基于渠道SDK  埋点
public class WCGSDK2GC_004_006_RetADMivitoSDK : _IWCGSDKCallbackDealer
{
//	☆☆☆数据格式☆☆
	// 
	// {
	// 无数据
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.retADMivitoSDK(false);
		
	}
	
	public void onSuc (string _res)
	{
        		
		// Same shape as the game-event reply; only the manager method differs.
		WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.retADMivitoSDK(true);
	}
}
// 返回 WCG平台  埋点
public class WCGSDK2GC_004_007_RetADMivitoPHP : _IWCGSDKCallbackDealer
{
//	☆☆☆数据格式☆☆
	// 
	// {
	// 无数据
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.retADMivitoPHP(false);
		
	}
	
	public void onSuc (string _res)
	{
        		
		WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.retADMivitoPHP(true);
	}
}
// 返回 绑定邮箱事件埋点
public class WCGSDK2GC_004_008_RetADBindEmail : _IWCGSDKCallbackDealer
{
//	☆☆☆数据格式☆☆
	// 
	// {
	// 无数据
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.retADBindEmail(false);
		
	}
	
	public void onSuc (string _res)
	{
        		
		WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.retADBindEmail(true);
	}
}
