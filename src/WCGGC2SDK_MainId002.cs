/***
* 游戏客户端发送个Android/IOS平台SDK的处理主协议002的协议定义文件
*/
using System;
using GarvaFen;
using UnityEngine;

// --------------------------- 请求处理指令 Begin ---------------------------
/**
* GC --> SDK.第二类:各平台登录操作以及登录相关操作.第三个操作：客户端请求移动设备登录游戏支付通道游戏角色. 请求处理指令
*/
public class WCGGC2SDK_002_003_ReqLoginGameChannel{
	/// <summary>
	/// No payload; the class type alone selects the operation, as for every request class in this
	/// file.
	/// </summary>
	public WCGGC2SDK_002_003_ReqLoginGameChannel(){}
}


/**
* GC --> SDK.第二类:各平台登录操作以及登录相关操作.第五个操作：客户端请求登录游戏. 请求处理指令
*/
public class WCGGC2SDK_002_005_ReqLoginGame{
	public WCGGC2SDK_002_005_ReqLoginGame(){}
}


/**
* GC --> SDK.第二类:各平台登录操作以及登录相关操作.第七个操作：客户端请求显示内置浮动游戏菜单. 请求处理指令
*/
public class WCGGC2SDK_002_007_ReqShowInnerFloatMenu{
	/// <summary>
	/// Carries no data; showing and closing the menu are told apart only by request type.
	/// </summary>
	public WCGGC2SDK_002_007_ReqShowInnerFloatMenu(){}
}


/**
* GC --> SDK.第二类:各平台登录操作以及登录相关操作.第八个操作：客户端请求关闭内置浮动游戏菜单. 请求处理指令
*/
public class WCGGC2SDK_002_008_ReqCloseInnerFloatMenu{
	public WCGGC2SDK_002_008_ReqCloseInnerFloatMenu(){}
}


/**
* GC --> SDK.第二类:各平台登录操作以及登录相关操作.第九个操作：客户端请求退出游戏(游戏内退出功能). 请求处理指令
*/
public class WCGGC2SDK_002_009_ReqExitGameForInGame{
	/// <summary>
	/// Like the others here, it has no fields or factory method and is created with the public
	/// constructor.
	/// </summary>
	public WCGGC2SDK_002_009_ReqExitGameForInGame(){}
}
// --------------------------- 请求处理指令 End ---------------------------
