/***
* 游戏客户端接收Android/IOS平台SDK发发返回值时处理的定义协议001的协议定义文件
*/
using System;
using GarvaFen;
using LitJson;
using UnityEngine;

// --------------------------- 回调处理指令 Begin ---------------------------
/**
* SDK --> GC.第一大类，显示权限提示.第一个操作：显示权限。回调处理指令
*/
public class WCGSDK2GC_001_001_RetPermessions:_IWCGSDKCallbackDealer{
	public WCGSDK2GC_001_001_RetPermessions(){}

	///<summary>
	///Ons the fail.
	///</summary>
	///<returns>The fail.</returns>
	///<param name="_errCode">Error Code.</param>
	///<param name="_res">Res.</param>
	public void onFail(int _errCode, string _res){
		// On failure the manager gets null permission data, so it must not read fields on the fail
		// path.
		WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retPermessions(false, null);
	}
	
	///<summary>
	///Ons the suc.
	///</summary>
	///<returns>The suc.</returns>
	///<param name="_res">Res.</param>
	public void onSuc(string _res){
		// The reply is parsed with no null check; a bad or empty reply passes null, or throws,
		// before the manager is called.
		WCGSDKReturn_SDKPermessions data =  JsonMapper.ToObject<WCGSDKReturn_SDKPermessions>(_res);
		WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retPermessions(true, data);
	}
}

/**
* 显示权限提示回调协议返回值 - 显示权限回调对象
*/
public class WCGSDKReturn_SDKPermessions{
	public WCGSDKReturn_SDKPermessions(){}

	/** 当前设备的系统语言（不用考虑） */
	public string language{
		get;
		set;
	}
	
	/** 调试文件名字(游戏客户端在unity调试时，已指定直接访问的服务器。但是我们在平台测试的时候需要配置SDK从服务器下载。所以需要配置的测试域名文件名字。)。 */
	public string debugFile{
		get;
		set;
	}

	/** 是否是全面屏手机（0表示否，1表示是） */
	public int isLiuhai{
		get;
		set;
	}
}


/**
* SDK --> GC.第一大类，显示权限提示.第二个操作：初始化ＳＤＫ。回调处理指令.
* 	客户端DEMO作废：客户端初始化SDK，初始化授权完毕后。调用本函数，通知客户端SDK初始化完成.需要界面跳转转去游戏界面。客户端在调用之后，应该去初始化游戏.
* GC --> SDK.第二大类：隐私政策界面.第一个操作：初始化ＳＤＫ。回调处理指令.
* 	客户端初始化SDK，初始化授权完毕后。调用本函数，通知客户端SDK初始化完成.需要界面跳转转去游戏界面。客户端在调用之后，应该去初始化游戏.
*/
public class WCGSDK2GC_001_002_RetInitSDK : _IWCGSDKCallbackDealer{
	public WCGSDK2GC_001_002_RetInitSDK(){}
	
	///<summary>
	///Ons the fail.
	///</summary>
	///<returns>The fail.</returns>
	///<param name="_errCode">Error Code.</param>
	///<param name="_res">Res.</param>
	public void onFail(int _errCode, string _res){
		// Only success or failure is reported; the reply text is ignored on both paths.
		WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retInitSDK(false);
	}
	
	///<summary>
	///Ons the suc.
	///</summary>
	///<returns>The suc.</returns>
	///<param name="_res">Res.</param>
	public void onSuc(string _res){
		WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retInitSDK(true);
	}
}


/**
* SDK --> GC.第一大类，显示权限提示.第三个操作：更新SDK(检查网络，检查版本，更新游戏包)。回调处理指令
*/
public class WCGSDK2GC_001_003_RetUpdateSDK:_IWCGSDKCallbackDealer{
	public WCGSDK2GC_001_003_RetUpdateSDK(){}
	
	///<summary>
	///Ons the fail.
	///</summary>
	///<returns>The fail.</returns>
	///<param name="_errCode">Error Code.</param>
	///<param name="_res">Res.</param>
	public void onFail(int _errCode, string _res){
		// The reply text and the error code are ignored; only the outcome is passed on.
		WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retUpdateSDK(false);
	}
	
	///<summary>
	///Ons the suc.
	///</summary>
	///<returns>The suc.</returns>
	///<param name="_res">Res.</param>
	public void onSuc(string _res){
		WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retUpdateSDK(true);
	}
}


/**
* SDK --> GC.第一大类，显示权限提示.第四个操作：请求移动设备Sdk配置。回调处理指令
*/
public class WCGSDK2GC_001_004_RetSDKConfig : _IWCGSDKCallbackDealer{
	public WCGSDK2GC_001_004_RetSDKConfig(){}

	///<summary>
	///Ons the fail.
	///</summary>
	///<returns>The fail.</returns>
	///<param name="_errCode">Error Code.</param>
	///<param name="_res">Res.</param>
	public void onFail(int _errCode, string _res){
		// Config data is null on failure, so the manager must check the flag before reading it.
		WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retSDKConfig(false, null);
	}
	
	///<summary>
	///Ons the suc.
	///</summary>
	///<returns>The suc.</returns>
	///<param name="_res">Res.</param>
	public void onSuc(string _res){
		// The parse result is passed as it is, without a null check, unlike the file handlers
		// below.
		WCGSDKReturn_SDKConfig data =  JsonMapper.ToObject<WCGSDKReturn_SDKConfig>(_res);
		WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retSDKConfig(true, data);
	}
}


/**
* 系统SDK配置信息 - 返回数据解析
*/
public class WCGSDKReturn_SDKConfig{
	public WCGSDKReturn_SDKConfig(){}
	
	/** 设备标识符（平台测试使用） */
	public string udid{
		get;
		set;
	}
	
	/** 系统版本（平台测试使用） */
	public string osVersion{
		get;
		set;
	}
	
	/** 手机的型号（平台测试使用） */
	public string deviceModel{
		get;
		set;
	}
	
	/** mac地址串 */
	public string macAddress{
		get;
		set;
	}
	
	/** 取得运营商代码 */
	public string networkCode{
		get;
		set;
	}
	
	/** 网络连接类型(1:wifi, 2:手机数据流量) */
	public string networkType{
		get;
		set;
	}
	
	/** 高度*宽度 */
	public string deviceResolution{
		get;
		set;
	}
	
	/** 当前设备的系统语言。 */
	public string language{
		get;
		set;
	}
	
	/** 手机总内存（单位：G）。 */
	public string totalMemory{
		get;
		set;
	}
	
	/** CPU总核数。 */
	public int numCores{
		get;
		set;
	}
	
	/** CPU的最大频率(单位：G)。 */
	public string maxCpuFrequence{
		get;
		set;
	}
	
	/** CPU的最新频率(单位：G)。 */
	public string minCpuFrequence{
		get;
		set;
	}

	/** 点击SDK界面账号按钮的平台包括Mycard(暂未使用) */
	public bool isShowLoginBtn{
		get;
		set;
	}

	/** SDK保持与游戏本身一致（SDKTestTool使用） */
	public int clientVersion{
		get;
		set;
	}
}


/**
* SDK --> GC.第一大类，显示权限提示.第五个操作：请求权限控制.回调处理指令
*/
public class WCGSDK2GC_001_005_RetDownloadPHPUrlForLogin: _IWCGSDKCallbackDealer{
	public WCGSDK2GC_001_005_RetDownloadPHPUrlForLogin(){}
	
	///<summary>
	///Ons the fail.
	///</summary>
	///<returns>The fail.</returns>
	///<param name="_errCode">Error Code.</param>
	///<param name="_res">Res.</param>
	public void onFail(int _errCode, string _res){
		// Failure schedules a retry of the login config download after 1 second instead of
		// reporting an error. If the platform keeps failing, this retries forever, once per
		// second.
		ALMonoTaskMgr.instance.addMonoTask (ALCommonActionMonoTask.createCommonActionTask(delegate {
			WCGSingleton<WCGPHPConfigMgr>.instance.retryDownloadPHPUrlForLoginConfig();
		}), 1f);
	}
	
	///<summary>
	///Ons the suc.
	///</summary>
	///<returns>The suc.</returns>
	///<param name="_res">Res.</param>
	public void onSuc(string _res){
		// A null parse result would throw on data.phpUrlForLoginConfig, because there is no null
		// check.
		WCGSDKReturn_PHPUrlForLoginConfig data =  JsonMapper.ToObject<WCGSDKReturn_PHPUrlForLoginConfig>(_res);
		WCGSingleton<WCGPHPConfigMgr>.instance.setPHPUrlForLoginConfig(data.phpUrlForLoginConfig);
	}
}

/**
* 系统SDK配置信息 - 返回数据解析
*/
public class WCGSDKReturn_PHPUrlForLoginConfig{
	public WCGSDKReturn_PHPUrlForLoginConfig(){}

	/** 请求地址 */
	public string phpUrlForLoginConfig;
}

/**
* SDK --> GC.第一大类，显示权限提示.第六个操作：请求游戏启动前公告消息。回调处理指令
*/
public class WCGSDK2GC_001_006_RetGameBeforeNotice: _IWCGSDKCallbackDealer{
	public WCGSDK2GC_001_006_RetGameBeforeNotice(){}
	
	///<summary>
	///Ons the fail.
	///</summary>
	///<returns>The fail.</returns>
	///<param name="_errCode">Error Code.</param>
	///<param name="_res">Res.</param>
	public void onFail(int _errCode, string _res){
		// Failure schedules another download of the notice after 1 second; the false argument is
		// passed to the retry.
		ALMonoTaskMgr.instance.addMonoTask (ALCommonActionMonoTask.createCommonActionTask(delegate {
			WCGSingleton<LANRARIAGameBeforeNoticeMgr>.instance.retryDownloadGameBeforeNotice(false);
		}), 1f);
	}
	
	///<summary>
	///Ons the suc.
	///</summary>
	///<returns>The suc.</returns>
	///<param name="_res">Res.</param>
	public void onSuc(string _res){
		// There is no null check; an empty reply makes the field access below throw.
		WCGSDKReturn_GameBeforeNotice data =  JsonMapper.ToObject<WCGSDKReturn_GameBeforeNotice>(_res);
		WCGSingleton<LANRARIAGameBeforeNoticeMgr>.instance.setGameBeforeNoticeMsg(data.gameBeforeNotice);
	}
}

/**
* 系统SDK配置信息 - 返回数据解析
*/
public class WCGSDKReturn_GameBeforeNotice{
	public WCGSDKReturn_GameBeforeNotice(){}
	
	/** 请求地址 */
	public string gameBeforeNotice;
}


/**
* SDK --> GC.第一大类，显示权限提示.第七个操作：读取StreammingAssets下的文件，拷贝到指定目录下。回调处理指令
*/
public class WCGSDK2GC_001_007_RetReadyStreammingAssetFile:_IWCGSDKCallbackDealer{
	public WCGSDK2GC_001_007_RetReadyStreammingAssetFile(){}

	///<summary>
	///Ons the fail.
	///</summary>
	///<returns>The fail.</returns>
	///<param name="_errCode">Error Code.</param>
	///<param name="_res">Res.</param>
	public void onFail(int _errCode, string _res){
		// The fail reply is parsed too, so the callback id can still reach the waiting caller. If
		// parsing gives null, callback id 0 is sent.
		WCGSDKReturn_ReadyStreammingAssetFil data =  JsonMapper.ToObject<WCGSDKReturn_ReadyStreammingAssetFil>(_res);
		if(data != null){
			WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retReadyStreammingAssetFile(
				false, data.srcFilePath, data.targetFilePath, data.callbackId);
		} else {
			// With no parsed data, callback id 0 is reported, so 0 should not be used as a real
			// callback id.
			WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retReadyStreammingAssetFile(
				false, null, null, 0);
		}
	}
	
	///<summary>
	///Ons the suc.
	///</summary>
	///<returns>The suc.</returns>
	///<param name="_res">Res.</param>
	public void onSuc(string _res){
		WCGSDKReturn_ReadyStreammingAssetFil data =  JsonMapper.ToObject<WCGSDKReturn_ReadyStreammingAssetFil>(_res);
		if(data != null){
			// Success is reported even when the parsed data is null; in that case the paths are
			// null and the callback id is 0.
			WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retReadyStreammingAssetFile(
				true, data.srcFilePath, data.targetFilePath, data.callbackId);
		} else {
			WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retReadyStreammingAssetFile(
				true, null, null, 0);
		}
	}
}

/**
* 系统操作类型 - 第七个操作：读取StreammingAssets下的文件，拷贝到指定目录下。回调返回值解析
*/
public class WCGSDKReturn_ReadyStreammingAssetFil{
	/** 回调ＩＤ */
	public int callbackId;
	
	/** 目标文件路径 */
	public string targetFilePath;
	
	/** 源文件路径 */
	public string srcFilePath;
}


/**
* SDK --> GC.第一大类，显示权限提示.第八个操作：删除安装包内指定目录下的文件。回调处理指令
*/
public class WCGSDK2GC_001_008_RetDeleteFile:_IWCGSDKCallbackDealer{
	public WCGSDK2GC_001_008_RetDeleteFile(){}
	
	///<summary>
	///Ons the fail.
	///</summary>
	///<returns>The fail.</returns>
	///<param name="_errCode">Error Code.</param>
	///<param name="_res">Res.</param>
	public void onFail(int _errCode, string _res){
		// The fail reply is parsed too, so the callback id can still reach the waiting caller. If
		// parsing gives null, callback id 0 is sent.
		WCGSDKReturn_DeleteFile data =  JsonMapper.ToObject<WCGSDKReturn_DeleteFile>(_res);
		if(data != null){
			WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retDeleteFile(false, data.filePath, data.callbackId);
		} else {
			WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retDeleteFile(false, null, 0);
		}
	}
	
	///<summary>
	///Ons the suc.
	///</summary>
	///<returns>The suc.</returns>
	///<param name="_res">Res.</param>
	public void onSuc(string _res){
		WCGSDKReturn_DeleteFile data =  JsonMapper.ToObject<WCGSDKReturn_DeleteFile>(_res);
		if(data != null){
			WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retDeleteFile(true, data.filePath, data.callbackId);
		} else {
			// Unlike the copy handlers, a null parse result on success is reported as failure.
			WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retDeleteFile(false, null, 0);
		}
	}
}

/**
* 系统操作类型 - 第八个操作：删除安装包内指定目录下的文件。协议返回数据解析
*/
public class WCGSDKReturn_DeleteFile{
	/** 回调ＩＤ */
	public int callbackId;
	
	/** 文件路路径 */
	public string filePath;
}


/**
* SDK --> GC.第一大类，显示权限提示.第九个操作：读取StreammingAssets下的obb主文件或者补丁文件，拷贝到指定目录下。回调处理指令
*/
public class WCGSDK2GC_001_009_RetReadyOBBFile:_IWCGSDKCallbackDealer{
	public WCGSDK2GC_001_009_RetReadyOBBFile(){}
	
	///<summary>
	///Ons the fail.
	///</summary>
	///<returns>The fail.</returns>
	///<param name="_errCode">Error Code.</param>
	///<param name="_res">Res.</param>
	public void onFail(int _errCode, string _res){
		// Same rules as the StreamingAssets copy handler: the fail reply is parsed to recover the
		// callback id, with 0 when parsing gives null.
		WCGSDKReturn_ReadyOBBFil data =  JsonMapper.ToObject<WCGSDKReturn_ReadyOBBFil>(_res);
		if(data != null){
			WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retReadyOBBFile(
				false, data.srcFilePath, data.targetFilePath, data.callbackId);
		} else {
			WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retReadyOBBFile(
				false, null, null, 0);
		}
	}
	
	///<summary>
	///Ons the suc.
	///</summary>
	///<returns>The suc.</returns>
	///<param name="_res">Res.</param>
	public void onSuc(string _res){
		WCGSDKReturn_ReadyOBBFil data =  JsonMapper.ToObject<WCGSDKReturn_ReadyOBBFil>(_res);
		if(data != null){
			WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retReadyOBBFile(
				true, data.srcFilePath, data.targetFilePath, data.callbackId);
		} else {
			WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retReadyOBBFile(
				true, null, null, 0);
		}
	}
}

/**
* 系统操作类型 - 第九个操作：读取StreammingAssets下的obb主文件或者补丁文件，拷贝到指定目录下。回调协议数据返回值解析
*/
public class WCGSDKReturn_ReadyOBBFil{
	/** 回调ＩＤ */
	public int callbackId;
	
	/** 目标文件路径 */
	public string targetFilePath;
	
	/** 源文件路径 */
	public string srcFilePath;
}


/**
* SDK --> GC.第一大类，显示权限提示.第十个操作：退出游戏。回调处理指令（已作废）
*/
public class WCGSDK2GC_001_010_RetExitGame:_IWCGSDKCallbackDealer{
	public WCGSDK2GC_001_010_RetExitGame(){}

	/// <summary>
	/// Empty on purpose for the retired exit operation; both replies are ignored.
	/// </summary>
	public void onFail(int _errCode, string _res){}
	public void onSuc(string _res){}
}


/**
* SDK --> GC.第一大类，显示权限提示.第十一个操作：SDK是否有退出游戏的提示框。回调处理指令
*/
public class WCGSDK2GC_001_011_RetSDKIsHaveExitGameTipBox:_IWCGSDKCallbackDealer{
	public WCGSDK2GC_001_011_RetSDKIsHaveExitGameTipBox(){}
	
	///<summary>
	///Ons the fail.
	///</summary>
	///<returns>The fail.</returns>
	///<param name="_errCode">Error Code.</param>
	///<param name="_res">Res.</param>
	public void onFail(int _errCode, string _res){
		WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retSDKIsHaveExitGameTipBox(false, false);
	}
	
	///<summary>
	///Ons the suc.
	///</summary>
	///<returns>The suc.</returns>
	///<param name="_res">Res.</param>
	public void onSuc(string _res){
		WCGSDKReturn_SDKIsHaveExitGameTipBox data =  JsonMapper.ToObject<WCGSDKReturn_SDKIsHaveExitGameTipBox>(_res);
		if(data != null){
			// Only the value 1 counts as true; any other number counts as no tip box.
			WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retSDKIsHaveExitGameTipBox(true, data.isHave == 1);
		} else {
			// A null parse result is still reported as a successful call, with the answer false.
			WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retSDKIsHaveExitGameTipBox(true, false);
		}
	}
}

/**
* 系统操作类型 - 第十一个操作：SDK是否有退出游戏的提示框。协议返回数据解析
*/
public class WCGSDKReturn_SDKIsHaveExitGameTipBox{
	/** 是否存在（0:否 1:是）*/
	public int isHave;
}


/**
* SDK --> GC.第一大类，显示权限提示.第十二个操作：请求游戏内购商品配置数据。回调处理指令
*/
public class WCGSDK2GC_001_012_RetGameGoods: _IWCGSDKCallbackDealer{
	public WCGSDK2GC_001_012_RetGameGoods(){}
	
	///<summary>
	///Ons the fail.
	///</summary>
	///<returns>The fail.</returns>
	///<param name="_errCode">Error Code.</param>
	///<param name="_res">Res.</param>
	public void onFail(int _errCode, string _res){
		// Failure is reported without the error code or the reply text.
		WCGSingleton<WCGPHPGoodsConfigMgr>.instance.onDownloadFailCallBack();
	}
	
	///<summary>
	///Ons the suc.
	///</summary>
	///<returns>The suc.</returns>
	///<param name="_res">Res.</param>
	public void onSuc(string _res){
		WCGSDKReturn_GameGoodsConfig data =  JsonMapper.ToObject<WCGSDKReturn_GameGoodsConfig>(_res);
		// There is no null check; a null parse result throws when the field is read.
		WCGSingleton<WCGPHPGoodsConfigMgr>.instance.onDownloadSucCallBack(data.gameGoodsConfig);
	}
}

/**
* 系统SDK配置信息 - 返回数据解析
*/
public class WCGSDKReturn_GameGoodsConfig{
	public WCGSDKReturn_GameGoodsConfig(){}
	
	/** 请求地址 */
	public string gameGoodsConfig;
}


/**
* SDK --> GC.第一大类，显示权限提示.第十三个操作：是否SDK显示游戏内的退出框。回调处理指令
*/
public class WCGSDK2GC_001_013_RetSDKIsShowExitTipBoxForInGame:_IWCGSDKCallbackDealer{
	public WCGSDK2GC_001_013_RetSDKIsShowExitTipBoxForInGame(){}

	///<summary>
	///Ons the fail.
	///</summary>
	///<returns>The fail.</returns>
	///<param name="_errCode">Error Code.</param>
	///<param name="_res">Res.</param>
	public void onFail(int _errCode, string _res){
		WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retSDKIsShowExitTipBoxForInGame(false, false);
	}
	
	///<summary>
	///Ons the suc.
	///</summary>
	///<returns>The suc.</returns>
	///<param name="_res">Res.</param>
	public void onSuc(string _res){
		WCGSDKReturn_SDKIsShowExitTipBoxForInGame data =  JsonMapper.ToObject<WCGSDKReturn_SDKIsShowExitTipBoxForInGame>(_res);
		if(data != null){
			// Only isShow == 1 counts as true.
			WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retSDKIsShowExitTipBoxForInGame(true, data.isShow == 1);
		} else {
			WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.retSDKIsShowExitTipBoxForInGame(true, false);
		}
	}
}

/**
* 系统操作类型 - 第十三个操作：是否SDK显示游戏内的退出框。协议返回数据解析
*/
public class WCGSDKReturn_SDKIsShowExitTipBoxForInGame{
	/** 是否存在（0:否 1:是）*/
	public int isShow;
}
// --------------------------- 回调处理指令 End ---------------------------
