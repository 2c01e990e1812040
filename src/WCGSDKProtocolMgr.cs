// 与SDK通信的ADMFC请求管理器
public class WCGSDKProtocolMgr : WCGSingleton<WCGSDKProtocolMgr>
{
    /// <summary>
    /// The constructor does no setup. Handlers for main id 6, sub ids 1 to 6, are registered only
    /// when regSDKProtocol is called, so until then this class has bound no handler for those
    /// replies.
    /// </summary>
    public WCGSDKProtocolMgr()
    {

    }

    // 注册SDKMsg回调
    public void     regSDKProtocol()
    {
        // 初始化SDK成功返回
        WCGSingleton<WCGSDKToUnityCallBackMgr>.instance.regCallback(6, 1, new WCGSDK2GC_006_001_RetADMivitoPHP());

        // 登出请求返回
        WCGSingleton<WCGSDKToUnityCallBackMgr>.instance.regCallback(6, 2, new WCGSDK2GC_006_002_RetLogout());

        // 返回重新登入
        WCGSingleton<WCGSDKToUnityCallBackMgr>.instance.regCallback(6, 3, new WCGSDK2GC_006_003_RetResetLogin());

        // 显示一个退出按钮
        WCGSingleton<WCGSDKToUnityCallBackMgr>.instance.regCallback(6, 4, new WCGSDK2GC_006_004_RetShowOneBtn());

        // 显示两个退出游戏按钮用于登出
        WCGSingleton<WCGSDKToUnityCallBackMgr>.instance.regCallback(6, 5, new WCGSDK2GC_006_005_RetShowTwoBtn());

        // 完成内购流程通知GC
        WCGSingleton<WCGSDKToUnityCallBackMgr>.instance.regCallback(6, 6, new WCGSDK2GC_006_006_RetCompletedPurchased());
    }
}
