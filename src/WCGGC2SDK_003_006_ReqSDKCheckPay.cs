/*
 * Builds the pay check request sent to the SDK, mostly from the live state of the logged-in
 * player: UID, name, level, guild name, VIP level, gems and silver, plus server, platform and game
 * settings. The order id, money, currency, product fields and SDK value are all left as empty
 * strings, so this request carries no purchase details. makeData logs and returns null when no pay
 * platform entry is given. It returns null without a log when the current login platform entry
 * cannot be found.
 */
using UnityEngine;

/// <summary>
/// 向SDK提交检测支付信息的数据类.
/// </summary>
public class WCGGC2SDK_003_006_ReqSDKCheckPay
{
    #region Data member.
    /// <summary>
    /// Every field is private and set only in makeData; platform and game ids are kept as ints
    /// here, and the rest are strings.
    /// </summary>
    string _m_sGameOrderId;
    string _m_sAccountId;
    string _m_sPlayerId;
    string _m_sPlayerName;
    string _m_sPlayerLevel;
    string _m_sServerId;
    string _m_sServerName;
    string _m_sPartName;
    string _m_sVipLevel;
    string _m_sGemNum;
    string _m_sSilverNum;
    string _m_sRMBMoney;
    string _m_sUSMoney;
    string _m_sCurrency;
    string _m_sSDKProductId;
    string _m_sGameProductId;
    string _m_sGameProductName;
    string _m_sRechargeCallBackUrl;
    string _m_sSDKValue;
    int    _m_iPlatformID;
    int    _m_iGameID;
    string _m_sCarrier;
    string _m_sChannal;
    string _m_sADFrom1;
    string _m_sADFrom2;

    string _m_sRsaprivatekey;

    string _m_sRechargeSignUrl;
    string _m_sRechargeSignKey;
    #endregion

    #region Property.
    public string gameOrderId { get { return _m_sGameOrderId; } }
    public string gameAccountId { get { return _m_sAccountId; } }
    public string gamePlayerId { get { return _m_sPlayerId; } }
    public string gamePlayerName { get { return _m_sPlayerName; } }
    public string gamePlayerLevel { get { return _m_sPlayerLevel; } }
    public string gameServerId { get { return _m_sServerId; } }
    public string gameServerName { get { return _m_sServerName; } }
    public string gamePartName { get { return _m_sPartName; } }
    public string gameVipLevel { get { return _m_sVipLevel; } }
    public string gameGemNum { get { return _m_sGemNum; } }
    public string gameSilverNum { get { return _m_sSilverNum; } }
    public string rmbMoney { get { return _m_sRMBMoney; } }
    public string usMoney { get { return _m_sUSMoney; } }
    public string currency { get { return _m_sCurrency; } }
    public string sdkProductId { get { return _m_sSDKProductId; } }
    public string gameProductId { get { return _m_sGameProductId; } }
    public string gameProductName { get { return _m_sGameProductName; } }

    public string rechargeCallBackUrl { get { return _m_sRechargeCallBackUrl; } }
    public string sdkValue { get { return _m_sSDKValue; } }
    public int platformID { get { return _m_iPlatformID; } }
    public int gameID { get { return _m_iGameID; } }
    public string carrier { get { return _m_sCarrier; } }
    public string channal { get { return _m_sChannal; } }
    public string adfrom1 { get { return _m_sADFrom1; } }
    public string adfrom2 { get { return _m_sADFrom2; } }

    public string rsaprivateKey { get { return _m_sRsaprivatekey; } }

    public string rechargeSignUrl { get { return _m_sRechargeSignUrl; } }
    public string rechargeSignKey { get { return _m_sRechargeSignKey; } }
    #endregion

    #region Construct function.
    #endregion


    public static WCGGC2SDK_003_006_ReqSDKCheckPay makeData(
        WCGSDKPayPlatformInfo _payPlatformInfo
        )
    {
        if (_payPlatformInfo == null)
        {
            Debug.LogError("调用充值接口失败，原因：null == payPlatformInfo");
            return null;
        }

        // A player with no guild sends an empty part name rather than null.
        string _partName = string.Empty;
        if (WCGSingleton<WCGGuildMgr>.instance.HasGuild())
        {
            _partName = WCGSingleton<WCGGuildMgr>.instance.guild.name;
        }

        WCGSDKLoginPlatformInfo _curSDKLoginPlatformInfo = WCGSingleton<WCGSDKDataMgr>.instance.getSDKLoginPlatformInfo(WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType);
        // Unlike the pay platform check above, this failure returns null silently, with no log
        // entry.
        if (_curSDKLoginPlatformInfo == null)
        {
            return null;
        }

        WCGGC2SDK_003_006_ReqSDKCheckPay _thisObj = new WCGGC2SDK_003_006_ReqSDKCheckPay();
        // The order id starts empty and stays empty, because no other code in this class writes
        // it.
        _thisObj._m_sGameOrderId = string.Empty;

        // Account and player id both hold the same UID turned into a string.
        _thisObj._m_sAccountId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString();
        _thisObj._m_sPlayerId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString();
        _thisObj._m_sPlayerName = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.PlayerName;
        // The level is read through the player info indexer with EWCGPlayerParam.LEVEL and stored
        // in its string form.
        _thisObj._m_sPlayerLevel = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL].ToString();
        _thisObj._m_sServerId = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverId;
        _thisObj._m_sServerName = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverId;
        _thisObj._m_sPartName = _partName;
        // The VIP level, gem count and silver count come from WCGSDKAPIPayMgr and are converted
        // with ToString.
        _thisObj._m_sVipLevel = WCGSingleton<WCGSDKAPIPayMgr>.instance.getVipLevel().ToString();
        _thisObj._m_sGemNum = WCGSingleton<WCGSDKAPIPayMgr>.instance.getGemNum().ToString();
        _thisObj._m_sSilverNum = WCGSingleton<WCGSDKAPIPayMgr>.instance.getSilverNum().ToString();
        // The purchase-specific fields are blanked with string.Empty rather than left null.
        _thisObj._m_sRMBMoney = string.Empty;
        _thisObj._m_sUSMoney = string.Empty;
        _thisObj._m_sCurrency = string.Empty;
        _thisObj._m_sSDKProductId = string.Empty;
        _thisObj._m_sGameProductId = string.Empty;
        _thisObj._m_sGameProductName = string.Empty;

        // The callback and sign URLs come from the pay platform entry and the sign key from
        // WCGSDKDataMgr, as in the game order request.
        _thisObj._m_sRechargeCallBackUrl = _payPlatformInfo.gamePayCallBackUrl;
        _thisObj._m_sSDKValue = string.Empty;
        _thisObj._m_iPlatformID = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.platformId;
        _thisObj._m_iGameID = WCGSingleton<WCGSDKDataMgr>.instance.gameId;
        _thisObj._m_sCarrier = WCGSingleton<WCGSDKDataMgr>.instance.carrier;
        _thisObj._m_sChannal = WCGSingleton<WCGSDKDataMgr>.instance.channel;
        // The adfrom pair is read from the login platform entry that was checked for null above.
        _thisObj._m_sADFrom1 = _curSDKLoginPlatformInfo.adfrom1;
        _thisObj._m_sADFrom2 = _curSDKLoginPlatformInfo.adfrom2;

        _thisObj._m_sRsaprivatekey = WCGSingleton<WCGSDKDataMgr>.instance.rsaPublickey;

        _thisObj._m_sRechargeSignUrl = _payPlatformInfo.gameOrderIdUrl;
        _thisObj._m_sRechargeSignKey = WCGSingleton<WCGSDKDataMgr>.instance.rechargeOrderSignKey;

        return _thisObj;
    }
}
