using System;

/// <summary>
/// PHP服务器接入管理
/// </summary>
public class WCGPHPAccessMgr : WCGSingleton<WCGPHPAccessMgr>
{
    /// <summary>
    /// Holds no state; each request method hands its arguments unchanged to the matching handler
    /// singleton.
    /// </summary>
    public WCGPHPAccessMgr()
    {
    }

    /// <summary>
    /// 请求登录by sdktoken
    /// </summary>
    /// <param name="_loginType">登录类型</param>
    /// <param name="_operationType">操作类型</param>
    /// <param name="_sdkAppId">sdk的appid</param>
    /// <param name="_loginPostData">登录所需要的数据</param>
    /// <param name="_gamePleyerInfo">角色数据</param>
    /// <param name="_sdkLoginJsonstr">sdk登录返回的json字符串</param>
    /// <param name="_callback"></param>
    public void reqLoginBySDKToken(EWCGAppLoginPlatformType _loginType, EWCGPHPLoginOperationType _operationType, string _sdkAppId, WCGPHPGameDataObjectByLoginPostData _loginPostData, WCGPHPGameDataObjectByPlayerInfo _gamePleyerInfo, string _sdkLoginJsonstr, Action<EWCGPHPLoginVerifyCallBackType, PHPLoginCallBackData> _callback)
    {
        // Token login and guest login take the same arguments and differ only in which handler
        // singleton receives them.
        WCGSingleton<WCGPHPLoginVerifyBySDKTokenLogin>.instance.login(_loginType, _operationType, _sdkAppId, _loginPostData, _gamePleyerInfo, _sdkLoginJsonstr, _callback);
    }
    
    /// <summary>
    /// 请求登录by游客
    /// </summary>
    /// <param name="_loginType">登录类型</param>
    /// <param name="_operationType">操作类型</param>
    /// <param name="_sdkAppId">sdk的appid</param>
    /// <param name="_loginPostData">登录所需要的数据</param>
    /// <param name="_gamePleyerInfo">角色数据</param>
    /// <param name="_sdkLoginJsonstr">sdk登录返回的json字符串</param>
    /// <param name="_callback"></param>
    public void reqLoginByGuest(EWCGAppLoginPlatformType _loginType, EWCGPHPLoginOperationType _operationType, string _sdkAppId, WCGPHPGameDataObjectByLoginPostData _loginPostData, WCGPHPGameDataObjectByPlayerInfo _gamePleyerInfo, string _sdkLoginJsonstr, Action<EWCGPHPLoginVerifyCallBackType, PHPLoginCallBackData> _callback)
    {
        // Goes to WCGPHPLoginVerifyBySDKGuestLogin instead of the token handler, with every
        // argument passed as given.
        WCGSingleton<WCGPHPLoginVerifyBySDKGuestLogin>.instance.login(_loginType, _operationType, _sdkAppId, _loginPostData, _gamePleyerInfo, _sdkLoginJsonstr, _callback);
    }

    /// <summary>
    /// 请求充值-选定商品
    /// </summary>
    /// <param name="_sdkAppId">sdk_app_id</param>
    /// <param name="_orderPostData">订单号请求参数</param>
    /// <param name="_sdkExtData">SDK扩展数据</param>
    public void reqGameOrderId(string _sdkAppId, WCGPHPGameDataObjectByOrderIdPostData _orderPostData, WCGPHPGetGameOrderIdBySDKExtData _sdkExtData, Action<EWCGGetGameOrderIdCallBackType, string, string> _callback)
    {
        // The order id request is passed on as is; this class never calls _callback itself, it
        // only hands it to WCGPHPGetGameOrderId.
        WCGSingleton<WCGPHPGetGameOrderId>.instance.getGameOrderId(_sdkAppId, _orderPostData, _sdkExtData, _callback);
    }
}
