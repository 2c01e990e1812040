/***
* 游戏客户端接收Android/IOS平台SDK发发返回值时处理的定义协议002的协议定义文件
*/
using System;
using GarvaFen;
using LitJson;
using UnityEngine;

// --------------------------- 回调处理指令 Begin ---------------------------
/**
* SDK --> GC.第二类:各平台登录操作以及登录相关操作.第一个操作：客户端请求登录平台帐号(检查上次是否登录成功等待平台登录回调). 回调处理指令
*/
public class WCGSDK2GC_002_001_RetAutoLogin:_IWCGSDKCallbackDealer{
	public WCGSDK2GC_002_001_RetAutoLogin(){}
	
	///<summary>
	///Ons the fail.
	///</summary>
	///<returns>The fail.</returns>
	///<param name="_errCode">Error Code.</param>
	///<param name="_res">Res.</param>
	public void onFail(int _errCode, string _res){
		WCGSDKReturn_AutoLogin data =  JsonMapper.ToObject<WCGSDKReturn_AutoLogin>(_res);
		if(data != null){
			// The login result is JSON inside JSON, parsed a second time. If it is null or parses
			// to null, an empty object is used instead.
			PHPLoginCallBackData tempData =  data.loginResult != null ? JsonMapper.ToObject<PHPLoginCallBackData>(data.loginResult) : null;
			if(tempData == null) tempData = new PHPLoginCallBackData();
			// The login type is taken from the outer message, because the inner result does not
			// supply the platform type.
			tempData.loginType = (EWCGAppLoginPlatformType)data.loginType;
			// The failed auto login still passes the parsed login data, for example the state
			// code, to the manager.
			WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retAutoLogin(false, tempData);
		} else {
			WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retAutoLogin(false, null);
		}
	}
	
	///<summary>
	///Ons the suc.
	///</summary>
	///<returns>The suc.</returns>
	///<param name="_res">Res.</param>
	public void onSuc(string _res){
		WCGSDKReturn_AutoLogin data =  JsonMapper.ToObject<WCGSDKReturn_AutoLogin>(_res);
		if(data != null){
			PHPLoginCallBackData tempData =  JsonMapper.ToObject<PHPLoginCallBackData>(data.loginResult);
			tempData.loginType = (EWCGAppLoginPlatformType)data.loginType;
			WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retAutoLogin(true, tempData);
		} else {
			// On success, a null parse result is reported as failure.
			WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retAutoLogin(false, null);
		}
	}
}

/**
* 请求 SDK自动登录平台 平台账号 - 协议模拟服务器返回数据解析
*/
public class WCGSDKReturn_AutoLogin{
	/** 登录平台类型 （对应EWCGAppLoginPlatformType） */
	public int loginType;
	
	/** 登录平台返回结果的Json字符串 */
	public string loginResult;
}

/// <summary>
/// Login result handed to the login manager. A state of 1003 marks successful verification, and
/// 1000 and 1001 apply to guest accounts.
/// </summary>
public class PHPLoginCallBackData {
	/** SDK Demo 中类型本身没有作用,主平台用于判断是否完全登录成功了 */
	public EWCGAppLoginPlatformType loginType;

	/*
     * 1000,账号不存在，需要对账号进行初始化操作（Guest账号使用）
     * 1001,账户已存在(Guest账号使用)
     * 1002,资料验证失败
     * 1003,验证成功
     */
	public int state;

	/** token　超时时间为３０分钟 */
	public string msg;

	/** 游戏用户ｉｄ，用于辨识用户账号 */
	public int id;

	/** 账号登纠ｔｏｋｅｎ */
	public string token;

	/** 账号信息，辨识是哪个平台登录的账号，以及是否是老玩家回流 */
	public string player_info;
}


/**
* SDK --> GC.第二类:各平台登录操作以及登录相关操作.第二个操作：客户端请求登录SDK平台帐号. 回调处理指令
*/
public class WCGSDK2GC_002_002_RetLogin:_IWCGSDKCallbackDealer{
	public WCGSDK2GC_002_002_RetLogin(){}
	
	///<summary>
	///Ons the fail.
	///</summary>
	///<returns>The fail.</returns>
	///<param name="_errCode">Error Code.</param>
	///<param name="_res">Res.</param>
	public void onFail(int _errCode, string _res){
		WCGSDKReturn_LoginFail data =  JsonMapper.ToObject<WCGSDKReturn_LoginFail>(_res);
		if(data != null){
			// A cancelled login exits the game, and skips the login failure report, only when the
			// SDK has its own exit tip box. Otherwise the cancel is handled as an ordinary
			// failure.
			if(data.isCancelLogin == 1 && WCGSingleton<WCGSDKDataMgr>.instance.isHaveSDKExitTipBox) {
				// 玩家取消登录取消。且各平台的SDK界面有退出游戏的提示框（背景： 在点击Twitter的时候，如果没有Twitter客户端的时候会有提示界面。这个界面支持取消操作，如果取消后会打开登录界面。这个是失败回调。需要特殊处理）
				WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.reqExitGame();
				// Return here so retLogin is not called after the exit request.
				return;
			}
			// The fail reply carries no login result, so an empty object only reports which
			// platform failed, with state 0 and a null token.
			PHPLoginCallBackData tempData =  new PHPLoginCallBackData();
			tempData.loginType = (EWCGAppLoginPlatformType)data.loginType;
			WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retLogin(false, tempData);
		} else {
			WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retLogin(false, null);
		}
	}
	
	///<summary>
	///Ons the suc.
	///</summary>
	///<returns>The suc.</returns>
	///<param name="_res">Res.</param>
	public void onSuc(string _res){
		WCGSDKReturn_LoginSuc data =  JsonMapper.ToObject<WCGSDKReturn_LoginSuc>(_res);
		if(data != null){
			// The inner loginResult JSON is parsed a second time, and a null inner result throws
			// on the next line.
			PHPLoginCallBackData tempData =  JsonMapper.ToObject<PHPLoginCallBackData>(data.loginResult);
			tempData.loginType = (EWCGAppLoginPlatformType)data.loginType;
			WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retLogin(true, tempData);
		} else {
			WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retLogin(false, null);
		}
	}
}

/**
* SDK --> GC.第二类:各平台登录操作以及登录相关操作.第二个操作：客户端请求登录SDK平台帐号. 协议返回成功数据解析
*/
public class WCGSDKReturn_LoginSuc{
	/** 登录平台类型 （对应EWCGAppLoginPlatformType） */
	public int loginType;
	
	/** 登录平台返回结果的Json字符串 */
	public string loginResult;
}

/**
* SDK --> GC.第二类:各平台登录操作以及登录相关操作.第二个操作：客户端请求登录SDK平台帐号. 协议返回失败数据解析
*/
public class WCGSDKReturn_LoginFail{
	/** 登录平台类型 （对应EWCGAppLoginPlatformType） */
	public int loginType;
	
	/** 是否是取消操作（0:不是; 1:是 只有 facebook登录的时候有效） */
	public int isCancelLogin;
}


/**
* SDK --> GC.第二类:各平台登录操作以及登录相关操作.第六个操作：客户端请求查询游戏帐号余额. 回调处理指令
*/
public class WCGSDK2GC_002_006_RetUserCenterAmount:_IWCGSDKCallbackDealer{
	public WCGSDK2GC_002_006_RetUserCenterAmount(){}
	
	///<summary>
	///Ons the fail.
	///</summary>
	///<returns>The fail.</returns>
	///<param name="_errCode">Error Code.</param>
	///<param name="_res">Res.</param>
	public void onFail(int _errCode, string _res){
		// The amount is 0 on failure, so a failed query can't be told from a zero balance except
		// by the flag.
		WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retUserCenterAmount(false, 0);
	}
	
	///<summary>
	///Ons the suc.
	///</summary>
	///<returns>The suc.</returns>
	///<param name="_res">Res.</param>
	public void onSuc(string _res){
		WCGSDKReturn_UserCenterAmount data =  JsonMapper.ToObject<WCGSDKReturn_UserCenterAmount>(_res);
		if(data != null){
			// The amount is an int; any fractional part sent by the platform side can't be held
			// here.
			WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retUserCenterAmount(true, data.amount);
		} else {
			WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.retUserCenterAmount(false, 0);
		}
	}
}

/**
* SDK --> GC.第二类:各平台登录操作以及登录相关操作.第六个操作：客户端请求查询游戏帐号余额. 协议返回成功数据解析
*/
public class WCGSDKReturn_UserCenterAmount{
	/** 美金 */
	public int amount;
}
// --------------------------- 回调处理指令 End ---------------------------
