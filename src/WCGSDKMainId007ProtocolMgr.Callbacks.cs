/*
 * Handles SDK replies for the push service: start-up, the stop-push switch, the alias and tags.
 * Each dealer forwards a result flag to the singleton WCGSDKMainId007ProtocolMgr. Only the two
 * stop-push replies carry data, which is parsed with LitJson and reduced to a boolean by comparing
 * isStopPush with 1. The other replies ignore their payload and report true in onSuc and false in
 * onFail.
 */
using UnityEngine;
using LitJson;


//初始化推送SDK接口返回
public class WCGSDK2GC_007_001_RetInitPushSDK : _IWCGSDKCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// 默认不处理
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.retInitPushSDK(false);
		
	}
	
	public void onSuc (string _res)
	{
		// _res is ignored; starting the push SDK has no reply data.
		WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.retInitPushSDK(true);
	}
}


//停止推送设置回调返回
public class WCGSDK2GC_007_002_RetSetPushStop : _IWCGSDKCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// "isStopPush":  //1开 0 关  
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		// On failure the state sent is true, the same value a null parse sends on success, so the
		// manager gets true whenever no real value was read.
		WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.retSetPushStop(false,true);
	}
	
	public void onSuc (string _res)
	{
		WCGSDKReturn_SetPushStop _ret = JsonMapper.ToObject<WCGSDKReturn_SetPushStop> (_res);

		if (_ret != null) {
			
			// Only isStopPush 1 gives true; 0 or any other value gives false.
			WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.retSetPushStop(true ,_ret.isStopPush == 1);
		} 
		else 
		{
			// A null parse still counts as a done call, with the state true as on failure.
			WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.retSetPushStop(true,true);
		}
	}
}
public class WCGSDKReturn_SetPushStop
{	
	/// <summary>
	/// Holds 1 or 0 per the format; a missing key leaves 0, which reads as false.
	/// </summary>
	public int isStopPush;
	
}


//获取一键推送开关状态回调返回
public class WCGSDK2GC_007_003_RetGetPushStop : _IWCGSDKCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// "isStopPush":  //1开 0 关  
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{		
		WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.retGetPushStop(false,true);
	}
	
	public void onSuc (string _res)
	{	
		
		WCGSDKReturn_GetPushStop _ret = JsonMapper.ToObject<WCGSDKReturn_GetPushStop> (_res);

		if (_ret != null) {
			
			// Same 1-to-true rule as the set reply, and the same true default when nothing was
			// read.
			WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.retGetPushStop(true ,_ret.isStopPush == 1);
		} 
		else 
		{
			WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.retGetPushStop(true,true);
		}
		
	}
}
public class WCGSDKReturn_GetPushStop
{	
	public int isStopPush;
	
}

//设置别名绑定账号的回调
public class WCGSDK2GC_007_004_RetSetAlias : _IWCGSDKCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// 无数据
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.retSetAlias(false);
		
	}
	
	public void onSuc (string _res)
	{
		
		// The alias reply and the four tag replies share this shape: a bare success or failure
		// flag.
		WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.retSetAlias(true);
		
	}
}


//设置标签回调返回
public class WCGSDK2GC_007_005_RetSetTag : _IWCGSDKCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// 无数据
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.retSetTag(false);
		
	}
	
	public void onSuc (string _res)
	{
        		
		WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.retSetTag(true);
		
	}
}



//增加标签回调返回
public class WCGSDK2GC_007_006_RetAddTag : _IWCGSDKCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// 无数据
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.retAddTag(false);
		
	}
	
	public void onSuc (string _res)
	{
        		
		WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.retAddTag(true);
		
	}
}



//删除标签回调返回
public class WCGSDK2GC_007_007_RetDeleteTag : _IWCGSDKCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// 无数据
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.retDeleteTag(false);
		
	}
	
	public void onSuc (string _res)
	{
		
		WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.retDeleteTag(true);
		
	}
}



//清理标签回调返回
public class WCGSDK2GC_007_008_RetClearAllTag : _IWCGSDKCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// 无数据
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.retClearAllTag(false);
		
	}
	
	public void onSuc (string _res)
	{
        		
		WCGSingleton<WCGSDKMainId007ProtocolMgr>.instance.retClearAllTag(true);
		
	}
}
