/*
 * Builds the payment request sent to the SDK when the player buys an item. makeData merges three
 * sources: the caller's order, price and product arguments; the pay platform info, which gives the
 * callback URL and the order-id sign URL; and shared singletons for the player's UID, name and
 * level, guild name, VIP level, gem and silver counts, server id, platform id, game id, carrier,
 * channel and keys. It returns null instead of a request when the pay info or the current login
 * info is missing, so callers must check the result before sending.
 */
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// GC2SDK_003_002_ReqBuyGoods类
/// </summary>
public class WCGGC2SDK_003_002_ReqBuyGoods
{
    /// <summary>
    /// All player, server and balance values are kept as strings, and makeData converts the numeric
    /// ones with ToString.
    /// </summary>
    private string _m_sGameOrderId;
    private string _m_sAccountId;
    private string _m_sPlayerId;
    private string _m_sPlayerName;
    private string _m_sPlayerLevel;
    private string _m_sServerId;
    private string _m_sServerName;
    private string _m_sPartName;
    private string _m_sVipLevel;
    private string _m_sGemNum;
    private string _m_sSilverNum;

    /// <summary>
    /// Prices and currency are passed through as the caller gives them, with no parsing or
    /// checking.
    /// </summary>
    private string _m_sRMBMoney;
    private string _m_sUSMoney;
    private string _m_sCurrency;

    private string _m_sSDKProductId;
    private string _m_sGameProductId;
    private string _m_sGameProductName;
    private string _m_sRechargeCallBackUrl;       //这个返回地址是sdk里替换的，占位用的(兼容python sdk)

    private string _m_sSDKValue;      //此值是ios在苹果pay充值回调时，返回给sdk内容支付验证 (sdk回调返回的是支付结果。sdk回调getDataToVerifyPayTrue())

    /// <summary>
    /// Platform and channel identity come from the same sources as in the login requests, except
    /// that the ad-source strings come from the login info for the current login type.
    /// </summary>
    private int _m_iPlatformID;
    private int _m_iGameID;
    private string _m_sCarrier;
    private string _m_sChannal;
    private string _m_sADFrom1;
    private string _m_sADFrom2;
    private string _m_sRsaprivatekey;
    /// <summary>
    /// Set from the pay platform info's gameOrderIdUrl; the matching key is the data manager's
    /// rechargeOrderSignKey.
    /// </summary>
    private string _m_sRechargeSignUrl;
    private string _m_sRechargeSignKey;
    private string _m_sGameExtinfo;

    /// <summary>
    /// Construction outside makeData leaves every field null or zero, since the fields have no
    /// setters.
    /// </summary>
    public WCGGC2SDK_003_002_ReqBuyGoods()
    {
    }

    public string gameOrderId
    {
        get { return _m_sGameOrderId; }
    }
    public string gameAccountId
    {
        get { return _m_sAccountId; }
    }
    public string gamePlayerId
    {
        get { return _m_sPlayerId; }
    }
    public string gamePlayerName
    {
        get { return _m_sPlayerName; }
    }
    public string gamePlayerLevel
    {
        get { return _m_sPlayerLevel; }
    }
    public string gameServerId
    {
        get { return _m_sServerId; }
    }
    public string gameServerName
    {
        get { return _m_sServerName; }
    }
    public string gamePartName
    {
        get { return _m_sPartName; }
    }
    public string gameVipLevel
    {
        get { return _m_sVipLevel; }
    }
    public string gameGemNum
    {
        get { return _m_sGemNum; }
    }
    public string gameSilverNum
    {
        get { return _m_sSilverNum; }
    }

    public string rmbMoney
    {
        get { return _m_sRMBMoney; }
    }
    public string usMoney
    {
        get { return _m_sUSMoney; }
    }
    public string currency
    {
        get { return _m_sCurrency; }
    }

    public string sdkProductId
    {
        get { return _m_sSDKProductId; }
    }
    public string gameProductId
    {
        get { return _m_sGameProductId; }
    }
    public string gameProductName
    {
        get { return _m_sGameProductName; }
    }
    public string rechargeCallBackUrl
    {
        get { return _m_sRechargeCallBackUrl; }
    }
    public string sdkValue
    {
        get { return _m_sSDKValue; }
    }

    public int platformID
    {
        get { return _m_iPlatformID; }
    }
    public int gameID
    {
        get { return _m_iGameID; }
    }
    public string carrier
    {
        get { return _m_sCarrier; }
    }
    public string channal
    {
        get { return _m_sChannal; }
    }
    public string adfrom1
    {
        get { return _m_sADFrom1; }
    }
    public string adfrom2
    {
        get { return _m_sADFrom2; }
    }
    public string rsaprivateKey
    {
        get { return _m_sRsaprivatekey; }
    }
    public string rechargeSignUrl
    {
        get { return _m_sRechargeSignUrl; }
    }
    public string rechargeSignKey
    {
        get { return _m_sRechargeSignKey; }
    }

    public string gameextinfo
    {
        get { return _m_sGameExtinfo; }
    }


    /// <summary>
    /// Every string argument is stored unchanged, including null or empty values; only
    /// _payPlatformInfo and the current login info are checked.
    /// </summary>
    public static WCGGC2SDK_003_002_ReqBuyGoods makeData(WCGSDKPayPlatformInfo _payPlatformInfo, string _gameOrderId, string _rmbMoney, string _usMoney, string _currency, string _sdkProductId, string _gameProductId, string _gameProductName, string _sdkValue, string _gameExtInfo)
    {
        // Without pay info there is no callback or sign URL, so the error is logged and null is
        // returned.
        if (null == _payPlatformInfo)
        {
            Debug.LogError("调用充值接口失败，原因：null == payPlatformInfo");
            return null;
        }

        // When the player has no guild, the part-name field gets an empty string rather than a
        // guild name.
        string guildName = string.Empty;
        if (WCGSingleton<WCGGuildMgr>.instance.HasGuild())
        {
            guildName = WCGSingleton<WCGGuildMgr>.instance.guild.name;
        }

        // The ad-source strings belong to the login type the player is signed in with now, so they
        // are looked up here instead of being passed in.
        WCGSDKLoginPlatformInfo loginInfo = WCGSingleton<WCGSDKDataMgr>.instance.getSDKLoginPlatformInfo(WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType);
        // Unlike the pay-info check, this failure returns null without logging.
        if (null == loginInfo)
        {
            return null;
        }

        // Account id and player id both get the player's UID as text, and the level is read
        // through the player info indexer with the LEVEL key.
        return new WCGGC2SDK_003_002_ReqBuyGoods()
        {
            _m_sGameOrderId = _gameOrderId,
            _m_sAccountId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString(),
            _m_sPlayerId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString(),
            _m_sPlayerName = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.PlayerName,
            _m_sPlayerLevel = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL].ToString(),
            _m_sServerId = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverId,
            _m_sServerName = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverId,
            _m_sPartName = guildName,
            _m_sVipLevel = WCGSingleton<WCGSDKAPIPayMgr>.instance.getVipLevel().ToString(),
            _m_sGemNum = WCGSingleton<WCGSDKAPIPayMgr>.instance.getGemNum().ToString(),
            _m_sSilverNum = WCGSingleton<WCGSDKAPIPayMgr>.instance.getSilverNum().ToString(),
            _m_sRMBMoney = _rmbMoney,
            _m_sUSMoney = _usMoney,
            _m_sCurrency = _currency,
            _m_sSDKProductId = _sdkProductId,
            _m_sGameProductId = _gameProductId,
            _m_sGameProductName = _gameProductName,
            _m_sRechargeCallBackUrl = _payPlatformInfo.gamePayCallBackUrl,
            _m_sSDKValue = _sdkValue,
            _m_iPlatformID = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.platformId,
            _m_iGameID = WCGSingleton<WCGSDKDataMgr>.instance.gameId,
            _m_sCarrier = WCGSingleton<WCGSDKDataMgr>.instance.carrier,
            _m_sChannal = WCGSingleton<WCGSDKDataMgr>.instance.channel,
            _m_sADFrom1 = loginInfo.adfrom1,
            _m_sADFrom2 = loginInfo.adfrom2,
            _m_sRsaprivatekey = WCGSingleton<WCGSDKDataMgr>.instance.rsaPublickey,
            _m_sRechargeSignUrl = _payPlatformInfo.gameOrderIdUrl,
            _m_sRechargeSignKey = WCGSingleton<WCGSDKDataMgr>.instance.rechargeOrderSignKey,
            _m_sGameExtinfo = _gameExtInfo
        };
    }
}
