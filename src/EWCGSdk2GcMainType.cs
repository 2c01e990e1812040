/// <summary>
/// The main ids of the messages between the game and the platform SDK layer
/// (connectUnityToSDK); each has its protocol manager WCGSDKMainIdNNNProtocolMgr.
/// </summary>
public enum EWCGSdk2GcMainType
{
    //账号系统: 登录, 绑定, 用户中心
    AppSystemSDK = 2,
    //支付平台
    PayPlatformSDK = 3,
}
