/***
* 游戏客户端发送给Android/IOS平台SDK的SDK处理主协议id008的协议定义文件
*/
using System;
using GarvaFen;
using UnityEngine;

// --------------------------- 请求处理指令 Begin ---------------------------
/**
* GC --> SDK.第八大类：各种平台的分享操作.第六个操作：分享到指定平台。请求处理指令
*/
public class WCGGC2SDK_008_006_ReqShareByPlatformType{
	/// <summary>
	/// Stores the enum as its int value, converted in makeData, so the SDK side receives a plain
	/// number rather than an EWCGAppSharePlatformType.
	/// </summary>
	private int _m_iSharePlatformType;
	private string _m_sTitle;
	private string _m_sContent;
	private string _m_sShareUrl;
	private string _m_sLocalImageUrl;

	/// <summary>
	/// The fields have no setters, so an instance made with this constructor keeps its defaults (0
	/// and null); makeData is the only code here that fills them.
	/// </summary>
	public WCGGC2SDK_008_006_ReqShareByPlatformType(){}

	/** 要分享到的平台类型 对应EWCGAppSharePlatformType */
	public int sharePlatformType{
		get{return _m_iSharePlatformType;}
	}

	/** 标题 */
	public string title{
		get{return _m_sTitle;}
	}

	/** 内容 */
	public string content{
		get{return _m_sContent;}
	}

	/** 链接 */
	public string shareUrl{
		get{return _m_sShareUrl;}
	}

	/** 本地图片地址 */
	public string localImageUrl{
		get{return _m_sLocalImageUrl;}
	}

	/** 生成GC2SDK的协议对象 */
	public static WCGGC2SDK_008_006_ReqShareByPlatformType makeData(
		EWCGAppSharePlatformType _sharePlatformType,
		string _title,
		string _content,
		string _shareUrl,
		string _localImageUrl
	){
		WCGGC2SDK_008_006_ReqShareByPlatformType data = new WCGGC2SDK_008_006_ReqShareByPlatformType ();
		data._m_iSharePlatformType = (int)_sharePlatformType;
		// Null title, content and url become string.Empty. For example, makeData(type, null, "x",
		// null, path) gives title "" and shareUrl "".
		data._m_sTitle = (_title != null ? _title : string.Empty);
		data._m_sContent = (_content != null ? _content : string.Empty);
		data._m_sShareUrl = (_shareUrl != null ? _shareUrl : string.Empty);
		// Unlike the three strings above, the local image path is stored as given, so a null here
		// stays null.
		data._m_sLocalImageUrl = _localImageUrl;
		return data;
	}
}


/**
* GC --> SDK.第八大类：各种平台的分享操作.第七个操作：是否显示游戏分享栏。请求处理指令
*/
public class WCGGC2SDK_008_007_ReqIsShowGameShareBar{
	/// <summary>
	/// Carries no fields; the class type alone identifies the request.
	/// </summary>
	public WCGGC2SDK_008_007_ReqIsShowGameShareBar(){}
}
// --------------------------- 请求处理指令 End ---------------------------
