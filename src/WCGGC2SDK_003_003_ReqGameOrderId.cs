/*
 * Builds the request for a new game order number from three sources: the pay platform entry handed
 * in, the current SDK login platform entry, and values read from several singleton managers and
 * the logged-in player. The fields are private and have only getters, so makeData is where they
 * get their values. It logs an error and returns null when either platform entry is missing.
 * Prices, currency, product ids and the extra info come from the caller and are stored exactly as
 * passed.
 */
using UnityEngine;

/// <summary>
/// 向SDK申请游戏订单的数据类.
/// </summary>
public class WCGGC2SDK_003_003_ReqGameOrderId
{
    #region Data member.
    /// <summary>
    /// The two adfrom values come from the current login platform entry, gameId and carrier from
    /// WCGSDKDataMgr, and platformId from the PHP login config.
    /// </summary>
    string _m_sAdfrom1;
    string _m_sAdfrom2;
    string _m_sGameId;
    string _m_sCarrier;
    string _m_sPlatformId;

    /// <summary>
    /// The callback and sign URLs come from the pay platform entry given to makeData; the sign key
    /// comes from WCGSDKDataMgr.
    /// </summary>
    string _m_sRechargeCallBackUrl;
    string _m_sRechargeSignUrl;
    string _m_sRechargeSignKey;

    string _m_sAccountId;
    string _m_sPlayerId;
    string _m_sRMBMoney;
    string _m_sUSMoney;
    string _m_sCurrency;
    string _m_sServerId;
    string _m_sNum;
    string _m_sGameProductId;
    string _m_sGameProductName;

    string _m_sSdkProductId;
    string _m_sGameExtInfo;//发送给游戏服务器的额外信息.
    #endregion

    #region Property.
    public string adfrom1 { get { return _m_sAdfrom1; } }
    public string adfrom2 { get { return _m_sAdfrom2; } }
    public string gameId { get { return _m_sGameId; } }
    public string carrier { get { return _m_sCarrier; } }
    public string platformId { get { return _m_sPlatformId; } }

    public string rechargeCallBackUrl { get { return _m_sRechargeCallBackUrl; } }
    public string rechargeSignUrl { get { return _m_sRechargeSignUrl; } }
    public string rechargeSignKey { get { return _m_sRechargeSignKey; } }

    public string accountId { get { return _m_sAccountId; } }
    public string playerId { get { return _m_sPlayerId; } }
    public string rmbMoney { get { return _m_sRMBMoney; } }
    public string usMoney { get { return _m_sUSMoney; } }
    public string currency { get { return _m_sCurrency; } }
    public string serverId { get { return _m_sServerId; } }
    public string num { get { return _m_sNum; } }
    public string gameProductId { get { return _m_sGameProductId; } }
    public string gameProductName { get { return _m_sGameProductName; } }

    public string sdkProductId { get { return _m_sSdkProductId; } }
    public string gameExtInfo { get { return _m_sGameExtInfo; } }
    #endregion

    #region Construct function.
    #endregion


    public static WCGGC2SDK_003_003_ReqGameOrderId makeData(
        WCGSDKPayPlatformInfo _payPlatformInfo,
        string _rmbMoney,
        string _usMoney,
        string _currency,
        string _gameProductId,
        string _gameProductName,
        string _sdkProductId,
        string _gameExtInfo
        )
    {
        if (_payPlatformInfo == null)
        {
            Debug.LogError("申请游戏订单号失败，原因：payPlatformInfo == null");
            return null;
        }

        //获取当前登录的SDK平台的数据.
        WCGSDKLoginPlatformInfo _loginPlatformInfo = WCGSingleton<WCGSDKDataMgr>.instance.getSDKLoginPlatformInfo(WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType);
        // Without this entry the adfrom values cannot be filled, so no request object is built.
        if (_loginPlatformInfo == null)
        {
            Debug.LogError("获取当前登录的平台信息失败，原因：在随包资源APP表里面找不到该" + WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType + "平台数据");
            return null;
        }

        WCGGC2SDK_003_003_ReqGameOrderId _thisObj = new WCGGC2SDK_003_003_ReqGameOrderId();
        _thisObj._m_sAdfrom1 = _loginPlatformInfo.adfrom1;
        _thisObj._m_sAdfrom2 = _loginPlatformInfo.adfrom2;
        // The numeric gameId and platformId are turned into strings here, while the pay check
        // request keeps them as ints.
        _thisObj._m_sGameId = WCGSingleton<WCGSDKDataMgr>.instance.gameId.ToString();
        _thisObj._m_sCarrier = WCGSingleton<WCGSDKDataMgr>.instance.carrier;
        _thisObj._m_sRechargeCallBackUrl = _payPlatformInfo.gamePayCallBackUrl;
        _thisObj._m_sPlatformId = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.platformId.ToString();
        _thisObj._m_sRechargeSignUrl = _payPlatformInfo.gameOrderIdUrl;
        _thisObj._m_sRechargeSignKey = WCGSingleton<WCGSDKDataMgr>.instance.rechargeOrderSignKey;
        // Account id and player id both hold the same player UID in string form, so UID 1001 gives
        // "1001" in each.
        _thisObj._m_sAccountId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString();
        _thisObj._m_sPlayerId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString();
        _thisObj._m_sRMBMoney = _rmbMoney;
        _thisObj._m_sUSMoney = _usMoney;
        _thisObj._m_sCurrency = _currency;
        _thisObj._m_sServerId = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverId;
        // The quantity is fixed at one item per order.
        _thisObj._m_sNum = "1";
        _thisObj._m_sGameProductId = _gameProductId;
        _thisObj._m_sGameProductName = _gameProductName;

        _thisObj._m_sSdkProductId = _sdkProductId;
        _thisObj._m_sGameExtInfo = _gameExtInfo;

        return _thisObj;
    }
}
