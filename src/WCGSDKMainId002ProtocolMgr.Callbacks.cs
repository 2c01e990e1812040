/*
 * Receives SDK replies for user-centre messages, the user-centre step and guest-account binding,
 * and hands each one to the singleton WCGSDKMainId002ProtocolMgr. Each dealer has an onFail and an
 * onSuc. onFail ignores the error code and payload and reports failure with neutral values. onSuc
 * parses the JSON payload with LitJson into a small reply class and forwards its fields, or, for
 * replies without data, just forwards true. When the parse yields null, onSuc sends the same
 * failure values as onFail, so the manager gets one shape of result either way.
 */
using UnityEngine;
using LitJson;


//请求获取用户中心的消息（终服SDK->游戏）
public class WCGSDK2GC_002_007_RetUserCenterMsgByIndex : _IWCGSDKCallbackDealer
{
//	☆☆☆数据格式☆☆
	// 
	// {
	// "index":出现的日程 ,-1失败
	// "msg":消息内容
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		// The index of -1 and the null message match the failure value the payload format lists
		// for index.
		WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retUserCenterMsgByIndex(false,-1, null);
		
	}
	
	public void onSuc (string _res)
	{
        		
		WCGSDKReturn_UserCenterMsg _ret = JsonMapper.ToObject<WCGSDKReturn_UserCenterMsg> (_res);
		
		
		if (_ret != null) {
			
			
			// index and msg come straight from the JSON keys of the same names; a missing key
			// leaves index at 0 and msg null.
			WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retUserCenterMsgByIndex(true ,_ret.index,_ret.msg);
		} 
		else 
		{
			WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retUserCenterMsgByIndex(false, -1, null);
		}
		
		
	}
	
}


//用户中心消息的返回
public class WCGSDKReturn_UserCenterMsg
{
	public string msg;
	
	public int index;
	
}



//请求处理通行证上用户服务日程（游戏->终服SDK）
public class WCGSDK2GC_002_008_RetProcessUserCenterByIndex : _IWCGSDKCallbackDealer
{
//	☆☆☆数据格式☆☆
	// 
	// {
	// 无数据
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retProcessUserCenterByIndex(false);
		
	}
	
	public void onSuc (string _res)
	{        		
		WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retProcessUserCenterByIndex(true);
	}
}


//查询是否绑定游客账号

public class WCGSDK2GC_002_010_RetIsGuestBind : _IWCGSDKCallbackDealer
{
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retGuestBindState(false,false);
		
	}
	
	public void onSuc (string _res)
	{
		
		WCGSDKReturn_IsBindGuest _ret = JsonMapper.ToObject<WCGSDKReturn_IsBindGuest> (_res);
		
		
		if (_ret != null) {
			
			// Only a bindState of exactly 1 counts as bound; 0, 2 or any other value gives false.
			WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retGuestBindState(true,_ret.bindState == 1);
		} 
		else 
		{
			WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retGuestBindState(false,false);
		}
		
		
	}
	
}


//查询是否绑定游客账号 的返回
public class WCGSDKReturn_IsBindGuest
{
			
	public int bindState;
	
}


// 绑定游客结果

public class WCGSDK2GC_002_011_RetBindGuest : _IWCGSDKCallbackDealer
{
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retBindGuest(false,0,EWCGAppLoginPlatformType.NONE);
		
	}
	
	public void onSuc (string _res)
	{
		
		WCGSDKReturn_BindGuest _ret = JsonMapper.ToObject<WCGSDKReturn_BindGuest> (_res);
		
		
		if (_ret != null) {
			
			// loginType is cast straight to EWCGAppLoginPlatformType, so an integer with no
			// matching member still passes through as that raw value.
			WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retBindGuest(true ,_ret.bindstate,(EWCGAppLoginPlatformType)_ret.loginType);
		} 
		else 
		{
			WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retBindGuest(false,0,EWCGAppLoginPlatformType.NONE);
		}
		
		
	}
	
}


//绑定游客账号 的返回
public class WCGSDKReturn_BindGuest
{
	public int loginType;
	
	public int bindstate;
		
}

// 强制绑定游客结果

public class WCGSDK2GC_002_012_RetForcedBindGuest : _IWCGSDKCallbackDealer
{
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retForcedBindGuest(false,0,EWCGAppLoginPlatformType.NONE);
		
	}
	
	public void onSuc (string _res)
	{
		
		WCGSDKReturn_ForcedBindGuest _ret = JsonMapper.ToObject<WCGSDKReturn_ForcedBindGuest> (_res);
		
		
		if (_ret != null) {
			
			// Same mapping as the plain bind reply: bindstate passes unchanged and loginType is
			// cast to the enum.
			WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retForcedBindGuest(true ,_ret.bindstate,(EWCGAppLoginPlatformType)_ret.loginType);
		} 
		else 
		{
			WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retForcedBindGuest(false,0,EWCGAppLoginPlatformType.NONE);
		}
		
		
	}
	
}


//强制绑定游客账号 的返回
public class WCGSDKReturn_ForcedBindGuest
{
	public int loginType;
	
	public int bindstate;
		
}
