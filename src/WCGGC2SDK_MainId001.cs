/***
* 游戏客户端发送个Android/IOS平台SDK的处理主协议001的协议定义文件
*/
using System;
using GarvaFen;
using UnityEngine;

// --------------------------- 请求处理指令 Begin ---------------------------
/**
* GC --> SDK.第一大类，显示权限提示.第一个操作：显示权限。请求处理指令
*/
public class WCGGC2SDK_001_001_ReqPermessions{
	/// <summary>
	/// No payload; the class type itself names the request.
	/// </summary>
	public WCGGC2SDK_001_001_ReqPermessions(){}
}


/**
* GC --> SDK.第一大类，显示权限提示.第二个操作：初始化ＳＤＫ。请求处理指令
* GC --> SDK.第二大类：隐私政策界面.第一个操作：初始化ＳＤＫ。处理指令
*/
public class WCGGC2SDK_001_002_ReqInitSDK{
	public WCGGC2SDK_001_002_ReqInitSDK(){}
}


/**
* GC --> SDK.第一大类，显示权限提示.第三个操作：更新SDK(检查网络，检查版本，更新游戏包)。请求处理指令
*/
public class WCGGC2SDK_001_003_ReqUpdateSDK{
	public WCGGC2SDK_001_003_ReqUpdateSDK(){}
}


/**
* GC --> SDK.第一大类，显示权限提示.第四个操作：请求移动设备Sdk配置。请求处理指令
*/
public class WCGGC2SDK_001_004_ReqSDKConfig{
	public WCGGC2SDK_001_004_ReqSDKConfig(){}
}


/**
* 第一大类，显示权限提示 - 第五个操作：读取游戏登录方式配置ＰＨＰ地址。请求处理指令
*/
public class WCGGC2SDK_001_005_ReqDownloadPHPUrlForLogin{
	/// <summary>
	/// Three strings, but only the first two come from makeData's arguments; platformType is set
	/// inside makeData.
	/// </summary>
	private string _m_sPHPUrlForLogin;
	private string _m_sClientVersion;
	private string _m_sPlatformType;

	public WCGGC2SDK_001_005_ReqDownloadPHPUrlForLogin(){}

	/** 请求地址 */
	public string phpUrlForLogin{
		get{return _m_sPHPUrlForLogin;}
	}

	/** 客户端版本（类型转译String） */
	public string clientVersion{
		get{return _m_sClientVersion;}
	}

	/** 平台（类型转译String） */
	public string platformType{
		get{return _m_sPlatformType;}
	}

	/** 生成GC2SDK的协议对象 */
	public static WCGGC2SDK_001_005_ReqDownloadPHPUrlForLogin makeData(string _phpUrlForLogin, string _clientVersion){
		WCGGC2SDK_001_005_ReqDownloadPHPUrlForLogin data = new WCGGC2SDK_001_005_ReqDownloadPHPUrlForLogin ();
		data._m_sPHPUrlForLogin = _phpUrlForLogin;
		data._m_sClientVersion = _clientVersion;
		// The platform is fixed to the literal "android" for every request built here, whatever
		// arguments are given.
		data._m_sPlatformType = "android";
		return data;
	}
}


/**
* 第六个操作：请求游戏启动前公告消息。请求处理指令
*/
public class WCGGC2SDK_001_006_ReqGameBeforeNotice{
	/// <summary>
	/// A URL plus four ints, all copied from makeData's arguments.
	/// </summary>
	private string _m_sUrl;
	private int _m_iType;
	private int _m_iGameId;
	private int _m_iPlatformId;
	private int _m_iLanguageType;

	public WCGGC2SDK_001_006_ReqGameBeforeNotice(){}
	/** 请求地址 */
	public string url{
		get{return _m_sUrl;}
	}

	/** 查询类型 */
	public int type{
		get{return _m_iType;}
	}

	/** 游戏Id */
	public int gameId{
		get{return _m_iGameId;}
	}

	/** 平台Id */
	public int platformId{
		get{return _m_iPlatformId;}
	}

	/** 查询公告语言类型 */
	public int languageType{
		get{return _m_iLanguageType;}
	}


	/** 生成GC2SDK的协议对象 */
	public static WCGGC2SDK_001_006_ReqGameBeforeNotice makeData(string _url, int _type, int _gameId,
		int _platformId, int _languageType){
		// No range checks: type, game id, platform id and language type are passed through as
		// given, so 0 or negative values reach the SDK unchanged.
		WCGGC2SDK_001_006_ReqGameBeforeNotice data = new WCGGC2SDK_001_006_ReqGameBeforeNotice ();
		data._m_sUrl = _url;
		data._m_iType = _type;
		data._m_iGameId = _gameId;
		data._m_iPlatformId = _platformId;
		data._m_iLanguageType = _languageType;

		return data;
	}
}


/**
* 系统操作类型 - 第七个操作：读取StreammingAssets下的文件，拷贝到指定目录下。请求处理指令
*/
public class WCGGC2SDK_001_007_ReqReadyStreammingAssetFile{
	/// <summary>
	/// The callback id is echoed back in the SDK reply, which carries callbackId, srcFilePath and
	/// targetFilePath, so the result can be matched to this request.
	/// </summary>
	private string _m_sSrcFilePath;
	private string _m_sTargetFilePath;
	private int _m_iCallbackId;

	public WCGGC2SDK_001_007_ReqReadyStreammingAssetFile(){}

	/** 源文件路径 */
	public string srcFilePath{
		get{return _m_sSrcFilePath;}
	}
	
	/** 目标文件路径 */
	public string targetFilePath{
		get{return _m_sTargetFilePath;}
	}
	
	/** 回调ＩＤ */
	public int callbackId{
		get{return _m_iCallbackId;}
	}

	/** 生成对象 */
	public static WCGGC2SDK_001_007_ReqReadyStreammingAssetFile makeData(
		string _srcFilePath,
		string _targetFilePath,
		int _callbackId){
		WCGGC2SDK_001_007_ReqReadyStreammingAssetFile data = new WCGGC2SDK_001_007_ReqReadyStreammingAssetFile ();

		// 修正源文件路径（需求去除Android源文件路径头部的"/"）
		if(_srcFilePath.StartsWith("/")){
			_srcFilePath = _srcFilePath.Substring(1);
		}

		// The target path is not adjusted, so a leading "/" on it is kept.
		data._m_sSrcFilePath= _srcFilePath;
		data._m_sTargetFilePath = _targetFilePath;
		data._m_iCallbackId = _callbackId;

		return data;
	}
}


/**
* 系统操作类型 - 第八个操作：删除安装包内指定目录下的文件。请求处理指令
*/
public class WCGGC2SDK_001_008_ReqDeleteFile{
	/// <summary>
	/// Holds the file to delete and a callback id; the SDK reply returns both so the caller can
	/// tell which deletion finished.
	/// </summary>
	private string _m_sFilePath;
	private int _m_iCallbackId;

	public WCGGC2SDK_001_008_ReqDeleteFile(){}

	/** 文件路路径 */
	public string filePath{
		get{return _m_sFilePath;}
	}

	/** 回调ＩＤ */
	public int callbackId{
		get{return _m_iCallbackId;}
	}

	/** 生成GC2SDK的协议对象 */
	public static WCGGC2SDK_001_008_ReqDeleteFile makeData(
		string _m_sFilePath,
		int _callback
	){
		WCGGC2SDK_001_008_ReqDeleteFile data = new WCGGC2SDK_001_008_ReqDeleteFile ();
		data._m_sFilePath = _m_sFilePath;
		data._m_iCallbackId = _callback;
		return data;
	}
}


/**
* 系统操作类型 - 第九个操作：查找obb文件是否存在，如果不存在从主文件或者patch文件中拷贝文件出来。请求处理指令
*/
public class WCGGC2SDK_001_009_ReqReadyOBBFile{
	/// <summary>
	/// Same shape as the StreamingAssets copy request: source path, target path and callback id.
	/// </summary>
	private string _m_sSrcFilePath;
	private string _m_sTargetFilePath;
	private int _m_iCallbackId;

	public WCGGC2SDK_001_009_ReqReadyOBBFile(){}

	/** 源文件路径 */
	public string srcFilePath{
		get{return _m_sSrcFilePath;}
	}
	
	/** 目标文件路径 */
	public string targetFilePath{
		get{return _m_sTargetFilePath;}
	}
	
	/** 回调ＩＤ */
	public int callbackId{
		get{return _m_iCallbackId;}
	}

	/** 生成对象 */
	public static WCGGC2SDK_001_009_ReqReadyOBBFile makeData(
		string _srcFilePath,
		string _targetFilePath,
		int _callbackId){
		WCGGC2SDK_001_009_ReqReadyOBBFile data = new WCGGC2SDK_001_009_ReqReadyOBBFile ();

		// 修正源文件路径（需求去除Android源文件路径头部的"/"）
		if(_srcFilePath.StartsWith("/")){
			_srcFilePath = _srcFilePath.Substring(1);
		}

		data._m_sSrcFilePath= _srcFilePath;
		data._m_sTargetFilePath = _targetFilePath;
		data._m_iCallbackId = _callbackId;
		
		return data;
	}
}


/**
* 系统操作类型 - 第十个操作：退出游戏。如果没登录，退出游戏;否则，退出到登录界面。请求处理指令（已作废）
*/
public class WCGGC2SDK_001_010_ReqExitGame{
	/// <summary>
	/// No payload; the matching callback class handles both success and failure with empty methods.
	/// </summary>
	public WCGGC2SDK_001_010_ReqExitGame(){}
}


/**
* 系统操作类型 - 第十一个操作：SDK是否有退出游戏的提示框。请求处理指令
*/
public class WCGGC2SDK_001_011_ReqSDKIsHaveExitGameTipBox{
	/// <summary>
	/// No payload. The callback turns a reply isHave of 1 into true and any other value, or an
	/// unparsed reply, into false.
	/// </summary>
	public WCGGC2SDK_001_011_ReqSDKIsHaveExitGameTipBox(){}
}


/**
* 第十二个操作：请求游戏内购商品配置数据。请求处理指令
*/
public class WCGGC2SDK_001_012_ReqGameGoods{
	/// <summary>
	/// Unlike the notice request, the channel and system type are strings rather than ints.
	/// </summary>
	private string _m_sUrl;
	private int _m_iType;
	private int _m_iGameId;
	private int _m_iPlatformId;
	private string _m_sChannel;
	private string _m_sSystemType;
	
	public WCGGC2SDK_001_012_ReqGameGoods(){}

	/** 请求地址 */
	public string url{
		get{return _m_sUrl;}
	}
	
	/** 查询类型 */
	public int type{
		get{return _m_iType;}
	}
	
	/** 游戏Id */
	public int gameId{
		get{return _m_iGameId;}
	}
	
	/** 平台Id */
	public int platformId{
		get{return _m_iPlatformId;}
	}

	/** 渠道标识 */
	public string channel{
		get{return _m_sChannel;}
	}

	/** 系统类型\r\n1:pc，2：android，3：ios，4：other */
	public string systemType{
		get{return _m_sSystemType;}
	}

	/** 生成GC2SDK的协议对象 */
	public static WCGGC2SDK_001_012_ReqGameGoods makeData(string _url, int _type, int _gameId,
	                                                      int _platformId, string _channel, string _systemType){
		// All six arguments are copied unchanged; no defaults are filled in for null strings.
		WCGGC2SDK_001_012_ReqGameGoods data = new WCGGC2SDK_001_012_ReqGameGoods ();
		data._m_sUrl = _url;
		data._m_iType = _type;
		data._m_iGameId = _gameId;
		data._m_iPlatformId = _platformId;
		data._m_sChannel = _channel;
		data._m_sSystemType = _systemType;

		return data;
	}
}


/**
* 第十三个操作：是否SDK显示游戏内的退出框。请求处理指令
*/
public class WCGGC2SDK_001_013_ReqSDKIsShowExitTipBoxForInGame{
	/// <summary>
	/// No payload. The callback maps isShow == 1 to true, and a failure or a null parse to false.
	/// </summary>
	public WCGGC2SDK_001_013_ReqSDKIsShowExitTipBoxForInGame(){}
}
// --------------------------- 请求处理指令 End ---------------------------
