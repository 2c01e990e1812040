/// <summary>
/// The sub ids of main id 3 (EWCGSdk2GcMainType.PayPlatformSDK), as the WCGSDK2GC_003_NNN replies
/// number them.
/// </summary>
public enum EWCGSdk2GcMsgId003
{
    isUsePlatformPayWnd = 1,
    ReqBuyGoods = 2,
    ReqGameOrderId = 3,
    IsHaveSDKShowPrice = 4,
    ReqSDKShowPrice = 5,
    ReqSDKCheckPay = 6,
    ReqIsGetGameOrderId = 7,
}
