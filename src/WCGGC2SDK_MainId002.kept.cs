// A repeat kept out of the build (src/kept-out.txt): the copy that src/WCGGC2SDK_MainId002.cs held, as it stood.
// The built copy is in the files named after each class.
// It stays under KEPT_OUT, a symbol that nothing defines, so that tools compiling all of src/ skip it too.

#if KEPT_OUT
/**
* GC --> SDK.第二类:各平台登录操作以及登录相关操作.第一个操作：客户端请求登录平台帐号(检查上次是否登录成功等待平台登录回调). 请求处理指令
*/
public class WCGGC2SDK_002_001_ReqAutoLogin{
	public WCGGC2SDK_002_001_ReqAutoLogin(){}
}


/**
* GC --> SDK.第二类:各平台登录操作以及登录相关操作.第二个操作：客户端请求登录SDK平台帐号. 请求处理指令
*/
public class WCGGC2SDK_002_002_ReqLogin{
	public WCGGC2SDK_002_002_ReqLogin(){}
}

/**
* GC --> SDK.第二类:各平台登录操作以及登录相关操作.第六个操作：客户端请求查询游戏帐号余额. 请求处理指令
*/
public class WCGGC2SDK_002_006_ReqUserCenterAmount{
	public WCGGC2SDK_002_006_ReqUserCenterAmount(){}
}
#endif
