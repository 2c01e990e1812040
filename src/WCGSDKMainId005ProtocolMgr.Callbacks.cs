/*
 * Handles SDK replies for device and app services, such as opening a page, permissions, local
 * push, storage space, app info and the iOS country code. It also handles messages the SDK pushes
 * to the game on its own. Request replies implement onFail and onSuc and forward to the singleton
 * WCGSDKMainId005ProtocolMgr, while pushed messages implement sdkToUnity with a single JSON
 * string. Pushed ad data goes to WCGSDKMainId004ProtocolMgr, logout and reset go to WCGSDKDataMgr,
 * and the button messages open dialogs whose presses send the event id back through
 * reqShowMsgCallBack.
 */
using System;
using UnityEngine;
using LitJson;


/// <summary>
/// 请求打开网页返回
/// </summary>
public class WCGSDK2GC_005_001_RetOpenUrl : _IWCGSDKCallbackDealer
{
//	☆☆☆数据格式☆☆
	// 
	// {
	// 默认不处理
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
        // Logged as an error in the Unity console, then forwarded like the other failures.
        Debug.LogError("打开网页失败");
		
		WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retOpenUrl(false);
		
	}
	
	public void onSuc (string _res)
	{
        		
		WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retOpenUrl(true);
		
	}
}





	/// <summary>
	/// 请求重启游戏返回
	/// </summary>
	//改为 不返回状态数据，一般用于切换服务器
public class WCGSDK2GC_005_002_RetReStartGame : _IWCGSDKCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// 默认不处理
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
	}
	
	/// <summary>
	/// Both methods are empty, so no manager method runs for either outcome of a restart request.
	/// </summary>
	public void onSuc (string _res)
	{
		
	}
}



	/// <summary>
	/// 请求权限返回
	/// </summary>
public class WCGSDK2GC_005_003_RetPermessions : _IWCGSDKCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// callbackId:回调功能
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		// onFail parses the payload as well, so the failure carries the callbackId of the request;
		// 0 is sent when nothing parses.
		WCGSDKReturn_Permessions _ret = JsonMapper.ToObject<WCGSDKReturn_Permessions> (_res);
		
		
		if (_ret != null) {
			
			
			WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retPermessions(false ,_ret.callbackId);
		} 
		else 
		{
			WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retPermessions(false,0);
		}
		
		
	}
	
	public void onSuc (string _res)
	{
		
		WCGSDKReturn_Permessions _ret = JsonMapper.ToObject<WCGSDKReturn_Permessions> (_res);
		
		
		if (_ret != null) {
			
			
			// callbackId is passed back unchanged; a missing key leaves it at 0, the same value
			// the null branch sends.
			WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retPermessions(true ,_ret.callbackId);
		} 
		else 
		{
			WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retPermessions(true,0);
		}
		
	}
	
}
public class WCGSDKReturn_Permessions
{
	public int callbackId;
	
}


	/// <summary>
	/// 请求本地推送返回
	/// </summary>
public class WCGSDK2GC_005_004_RetLocalPush : _IWCGSDKCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// 默认不处理
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retLocalPush(false);
		
	}
	
	public void onSuc (string _res)
	{
        		
		WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retLocalPush(true);
		
	}
}


//显示消息回调
public class WCGSDK2GC_005_005_RetShowMsgCallBack : _IWCGSDKCallbackDealer
{
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retShowMsgCallBack(false);
		
	}
	
	public void onSuc (string _res)
	{
        		
		WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retShowMsgCallBack(true);
		
	}
}



// 查询指定目录可用存储空间大小
public class WCGSDK2GC_005_006_RetStorageSizeByPath : _IWCGSDKCallbackDealer
{
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retStorageSizeByPath(false,0);
		
	}
	
	public void onSuc (string _res)
	{
        		
		
		WCGSDKReturn_StorageSizeByPath _ret = JsonMapper.ToObject<WCGSDKReturn_StorageSizeByPath> (_res);
		
		
		if (_ret != null) {
			
			// size arrives as a JSON string and is turned into a long here, so values beyond the
			// int range survive, e.g. "5000000000" becomes 5000000000L.
			WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retStorageSizeByPath(true ,long.Parse(_ret.size));
		} 
		else 
		{
			WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retStorageSizeByPath(false,0);
		}
		
		
	}
	
}
public class WCGSDKReturn_StorageSizeByPath
{

	public string size;
	
}



// 查询本机可用存储空间
public class WCGSDK2GC_005_007_RetStorageSize : _IWCGSDKCallbackDealer
{
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retStorageSize(false,0);
		
	}
	
	public void onSuc (string _res)
	{
        		
		
		WCGSDKReturn_StorageSize _ret = JsonMapper.ToObject<WCGSDKReturn_StorageSize> (_res);
		
		
		if (_ret != null) {
			
			// Same string-to-long step as the by-path query; failure sends 0.
			WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retStorageSize(true ,long.Parse(_ret.size));
		} 
		else 
		{
			WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retStorageSize(false,0);
		}
		
		
	}
	
}
public class WCGSDKReturn_StorageSize
{
	
	public string size;
	
}



	/// <summary>
	/// 请求清除本地推送返回
	/// </summary>
public class WCGSDK2GC_005_008_RetClearAllLocalPush : _IWCGSDKCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// 默认不处理
	// }
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retClearAllLocalPush(false);
		
	}
	
	public void onSuc (string _res)
	{
		
		WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retClearAllLocalPush(true);
		
	}
}



	/// <summary>
	/// 请求获取SDK应用信息返回
	/// </summary>
public class WCGSDK2GC_005_009_RetAppInfo : _IWCGSDKCallbackDealer
{
	//☆☆☆数据格式☆☆
	//{
	//  packageName:"包名",//游戏包名
    //  versionCode:"1013104",//版本号数字
    //  showVersion:"1.31.4",//版本号格式化
    //  appSign:"3082022F"//签名
	//}
	
	
	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		
		WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retAppInfo(false,null);
		
	}
	
	public void onSuc (string _res)
	{
        		
		WCGSDKReturn_AppInfo _ret = JsonMapper.ToObject<WCGSDKReturn_AppInfo> (_res);

		// The parsed object is handed over whole rather than field by field, and every field,
		// versionCode included, stays a string as the format shows.
		WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retAppInfo(true,_ret);
		
	}
}
public class WCGSDKReturn_AppInfo
{
    public string packageName { get; set; }
    public string versionCode { get; set; }
    public string showVersion { get; set; }
    public string appSign { get; set; }
}


public class WCGSDK2GC_005_010_RetIOSLocaleCountryCode : _IWCGSDKCallbackDealer
{
	//☆☆☆数据格式☆☆
	//{
	//    iosLocaleCountryCode:国家代码
	//}


	
	// 常规返回
	public void onFail(int _errCode, string _res)
	{
		WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retIOSLocaleCountryCode(false,null);	
	}
	
	public void onSuc (string _res)
	{
        		
		WCGSDKReturn_IOSLocaleCountryCode _ret = JsonMapper.ToObject<WCGSDKReturn_IOSLocaleCountryCode> (_res);
		// Only a non-null parse forwards anything; a null parse makes onSuc return without calling
		// the manager.
		if (_ret != null) {
			
			WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.retIOSLocaleCountryCode(true, _ret.iosLocaleCountryCode);
		} 

	}
}
public class WCGSDKReturn_IOSLocaleCountryCode
{
	public string iosLocaleCountryCode { get; set;}

}


//发送SDK的AD数据到服务器上
public class WCGSDK2GC_006_001_RetADMivitoPHP  : _IWCGSDKToUnityCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// eventId:事件ID
	// Info:拓展数据
	// }
	
	
	
	// 常规返回
	public void sdkToUnity(string _jsonStr)
	{
		
		// This is a push from the SDK, not a reply to a request, so there is no failure path.
		WCGSDKReturn_ADMivitoPHP  _ret = JsonMapper.ToObject<WCGSDKReturn_ADMivitoPHP> (_jsonStr);
		
		
		if (_ret != null) {
			
		
			// eventId is cast to EWCGMivitoPHPEventIndex and Info is passed as the extra data; the
			// first argument is empty here, while the purchase handler passes the player UID in
			// the same place.
			WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty,(EWCGMivitoPHPEventIndex) _ret.eventId,_ret.Info,true,false);
		} 

		
	}
}
public class WCGSDKReturn_ADMivitoPHP
{
	public int eventId { get; set; }
	
	public string Info { get; set; }
	
}


//注销
//主动退出登录（游戏上层SDK推送给终服SDK）
public class WCGSDK2GC_006_002_RetLogout : _IWCGSDKToUnityCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// loginType:账号平台类型(EWCGAppLoginPlatformType)
	// }
	
	
	
	// 常规返回
	public void sdkToUnity(string _jsonStr)
	{
		// The payload is not parsed, so the loginType in the format is not read; logout runs for
		// any string.
		WCGSingleton<WCGSDKDataMgr>.instance.logout();
	}
}

public class WCGSDKReturn_Logout
{
	public int loginType { get; set; }
	
}
//重置登陆
public class WCGSDK2GC_006_003_RetResetLogin: _IWCGSDKToUnityCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// loginType:账号平台类型(EWCGAppLoginPlatformType)
	// }
	
	// 常规返回
	public void sdkToUnity(string _jsonStr)
	{
		
		WCGSDKReturn_ResetLogin _ret = JsonMapper.ToObject<WCGSDKReturn_ResetLogin> (_jsonStr);

		// The flag and the login type are set first, so that they are already in place when logout
		// runs on the next line.
		WCGSingleton<WCGSDKDataMgr>.instance.isReAutoLogin = true;
		// System.Enum.ToObject turns the integer into the enum and accepts values with no named
		// member; e.g. loginType 3 becomes (EWCGAppLoginPlatformType)3 whether or not 3 is
		// defined.
		WCGSingleton<WCGSDKDataMgr>.instance.reAutoLoginType = (EWCGAppLoginPlatformType) System.Enum.ToObject (typeof(EWCGAppLoginPlatformType),_ret.loginType);


		WCGSingleton<WCGSDKDataMgr>.instance.logout();
	}
}
public class WCGSDKReturn_ResetLogin
{
	public int loginType { get; set; }
	
}

public class WCGSDK2GC_006_004_RetShowOneBtn: _IWCGSDKToUnityCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// title:标题  content:内容  btnText:按钮文字  btnEventId:按钮事件ID（-1只显示提示）
	// }
	
	// 常规返回
	public void sdkToUnity(string _jsonStr)
	{

		WCGSDKReturn_ShowOneBtn _ret = JsonMapper.ToObject<WCGSDKReturn_ShowOneBtn> (_jsonStr);
		if(_ret != null)
		{
			// A btnEventId of -1 means a tip with no button: only content is shown, through the
			// centre tips window, and no reply goes back to the SDK.
			if(_ret.btnEventId == -1)
			{
				WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_ret.content));
			}
			else
			{
				// The lambda captures _ret, so a press sends the btnEventId read at parse time;
				// title is not used here.
				WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_ret.content), WCGSingleton<WCGTextTranslate>.instance.getLanguage(_ret.btnText),()=>{
					WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.reqShowMsgCallBack(_ret.btnEventId);
				});
			}

		}
	}
}
public class WCGSDKReturn_ShowOneBtn
{
	public string title { get; set; }
	
	public string content { get; set; }
	
	public string btnText { get; set; }
	
	public int btnEventId { get; set; }

}

public class WCGSDK2GC_006_005_RetShowTwoBtn : _IWCGSDKToUnityCallbackDealer
{
	//	☆☆☆数据格式☆☆
	// 
	// {
	// title:标题  content:内容  btnOneText/btnOneEventId:按钮一  btnTwoText/btnTwoEventId:按钮二
	// }
	
	// 常规返回
	public void sdkToUnity(string _jsonStr)
	{
		WCGSDKReturn_ShowTwoBtn _ret = JsonMapper.ToObject<WCGSDKReturn_ShowTwoBtn> (_jsonStr);
		if(_ret != null)
		{			
			
			// Each button sends its own event id back through reqShowMsgCallBack; content and the
			// first button's text pass through getLanguage, while btnTwoText is passed as
			// received.
			WCGPMesMgr.instance.showTwoBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_ret.content), WCGSingleton<WCGTextTranslate>.instance.getLanguage(_ret.btnOneText), ()=>{
				WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.reqShowMsgCallBack(_ret.btnOneEventId);
			},  _ret.btnTwoText ,()=>{
				WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.reqShowMsgCallBack(_ret.btnTwoEventId);
			});
		}
		
	}
}
public class WCGSDKReturn_ShowTwoBtn
{
	public string title { get; set; }
	
	public string content { get; set; }
	
	public string btnOneText { get; set; }
	
	public int btnOneEventId { get; set; }
	
	public string btnTwoText { get; set; }
	
	public int btnTwoEventId { get; set; }
	
}
