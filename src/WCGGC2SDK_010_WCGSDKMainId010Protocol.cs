/***
* 游戏客户端发送给Android/IOS平台SDK的SDK处理主协议id010的协议定义文件
*/
using System;
using GarvaFen;
using UnityEngine;

// --------------------------- 请求处理指令 Begin ---------------------------
/**
* GC --> SDK.第十大类：集成AIHelp客服SDK相关函数.第一个操作：是否启用AIHelp功能( 内购商城游戏内请求AIHelp功能.请求处理指令
*/
public class WCGGC2SDK_010_001_ReqIsEnableAIHelp{
	/// <summary>
	/// No payload; the class type alone names the operation.
	/// </summary>
	public WCGGC2SDK_010_001_ReqIsEnableAIHelp(){}
}


/**
* GC --> SDK.第十大类：集成AIHelp客服SDK相关函数.第二个操作：初始化AIHelpSDK。请求处理指令
*/
public class WCGGC2SDK_010_002_ReqInitAIHelpSDK{
	/// <summary>
	/// No payload, like the enable query above.
	/// </summary>
	public WCGGC2SDK_010_002_ReqInitAIHelpSDK(){}
}


/**
* GC --> SDK.第十大类：集成AIHelp客服SDK相关函数.第三个操作：显示聊天窗口(包含聊天页面和问题列表页面。请求处理指令
*/
public class WCGGC2SDK_010_003_ReqShowElva{
	private string _m_sUserName;
	private string _m_sUID;
	private string _m_sServerID;
	/// <summary>
	/// The flag is held as a string. Per the getter's comment, "0" hides and "1" shows the
	/// conversation, but nothing here checks the value, so any string passes through.
	/// </summary>
	private string _m_sIsShowConversation;

	/// <summary>
	/// The fields have no setters, so makeData is the only code here that fills them; a bare
	/// constructor call leaves all four null.
	/// </summary>
	public WCGGC2SDK_010_003_ReqShowElva(){}

	/** 角色名称 */
	public string userName{
		get{return _m_sUserName;}
	}

	/** 平台Uid(唯一) */
	public string uid{
		get{return _m_sUID;}
	}

	/** 角色所属服务器Id */
	public string serverId{
		get{return _m_sServerID;}
	}

	/** 是否显示会话 0不显示1显示 */
	public string isShowConversation{
		get{return _m_sIsShowConversation;}
	}

	/** 生成GC2SDK的协议对象 */
	public static WCGGC2SDK_010_003_ReqShowElva makeData(
		string _userName,
		string _uid,
		string _serverId,
		string _isShowConversation
	){
		// Copies all four arguments unchanged, including nulls and empty strings.
		WCGGC2SDK_010_003_ReqShowElva data = new WCGGC2SDK_010_003_ReqShowElva ();
		data._m_sUserName = _userName;
		data._m_sUID = _uid;
		data._m_sServerID = _serverId;
		data._m_sIsShowConversation = _isShowConversation;
		return data;
	}
}


/**
* GC --> SDK.第十大类：集成AIHelp客服SDK相关函数.第四个操作：显示聊天窗口(包含聊天页面和问题列表页面(内购商城游戏内的玩家界面使用)。请求处理指令
*/
public class WCGGC2SDK_010_004_ReqShowElvaOP{
	/// <summary>
	/// Same four fields as the ShowElva request; the two types differ only in which operation they
	/// stand for.
	/// </summary>
	private string _m_sUserName;
	private string _m_sUID;
	private string _m_sServerID;
	private string _m_sIsShowConversation;

	public WCGGC2SDK_010_004_ReqShowElvaOP(){}

	/** 角色名称 */
	public string userName{
		get{return _m_sUserName;}
	}

	/** 平台Uid(唯一) */
	public string uid{
		get{return _m_sUID;}
	}

	/** 角色所属服务器Id */
	public string serverId{
		get{return _m_sServerID;}
	}

	/** 是否显示会话 0不显示1显示 */
	public string isShowConversation{
		get{return _m_sIsShowConversation;}
	}

	/** 生成GC2SDK的协议对象 */
	public static WCGGC2SDK_010_004_ReqShowElvaOP makeData(
		string _userName,
		string _uid,
		string _serverId,
		string _isShowConversation
	){
		// Filled exactly like ShowElva.makeData, field for field, with no adjustment of any value.
		WCGGC2SDK_010_004_ReqShowElvaOP data = new WCGGC2SDK_010_004_ReqShowElvaOP ();
		data._m_sUserName = _userName;
		data._m_sUID = _uid;
		data._m_sServerID = _serverId;
		data._m_sIsShowConversation = _isShowConversation;
		return data;
	}
}


/**
* GC --> SDK.第十大类：集成AIHelp客服SDK相关函数.第五个操作：显示问题列表页面。请求处理指令
*/
public class WCGGC2SDK_010_005_ReqShowFAQs{
	/// <summary>
	/// No payload; the FAQ list needs no user data.
	/// </summary>
	public WCGGC2SDK_010_005_ReqShowFAQs(){}
}


/**
* GC --> SDK.第十大类：集成AIHelp客服SDK相关函数.第六个操作：设置角色信息。请求处理指令
*/
public class WCGGC2SDK_010_006_ReqSetUserInfo{
	/// <summary>
	/// Same user name, uid and server id as the ShowElva requests, without the conversation flag.
	/// </summary>
	private string _m_sUserName;
	private string _m_sUID;
	private string _m_sServerID;

	public WCGGC2SDK_010_006_ReqSetUserInfo(){}

	/** 角色名称 */
	public string userName{
		get{return _m_sUserName;}
	}

	/** 平台Uid(唯一) */
	public string uid{
		get{return _m_sUID;}
	}

	/** 角色所属服务器Id */
	public string serverId{
		get{return _m_sServerID;}
	}

	/** 生成GC2SDK的协议对象 */
	public static WCGGC2SDK_010_006_ReqSetUserInfo makeData(
		string _userName,
		string _uid,
		string _serverId
	){
		// Values are stored as passed, with no trimming or null replacement.
		WCGGC2SDK_010_006_ReqSetUserInfo data = new WCGGC2SDK_010_006_ReqSetUserInfo ();
		data._m_sUserName = _userName;
		data._m_sUID = _uid;
		data._m_sServerID = _serverId;
		return data;
	}
}
// --------------------------- 请求处理指令 End ---------------------------
