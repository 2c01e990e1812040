/*
 * Routes the game's PC SDK calls (start-up, login, order id, payment, recharge UI, user center and
 * game events) through one singleton that owns a PCSDKInterface and the config that SDK reports.
 * Most entry points first check IsEnble and return early when it is false. When they go on, they
 * gather identifiers from other manager singletons, pack them into the data objects defined below
 * and hand them to the SDK interface. Login and order-id requests take two hops: the SDK replies
 * first, then the result goes to WCGPHPAccessMgr, whose reply reaches the caller. The config
 * stored by initSDK is shared state that login and isUsePlatformPayWnd read, so until initSDK
 * succeeds those see only defaults.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reached through WCGSingleton&lt;WCGPCSDKAccessMgr&gt;.instance, as the login callback inside
/// this class does.
/// </summary>
public class WCGPCSDKAccessMgr : WCGSingleton<WCGPCSDKAccessMgr> {
    #region Member
    /// <summary>
    /// SDK bridge that every call is forwarded to; it is created once in the constructor and never
    /// replaced.
    /// </summary>
    private WCGPCSDKGameAccessInterface _m_wPCSDKAPI;
    /// <summary>
    /// Config delivered asynchronously by getSDKConfig during initSDK; it stays null until a SUC
    /// reply arrives, and a failed reply leaves any earlier value in place.
    /// </summary>
    private WCGPCSDKConfigObj _m_wPCSDKConfig;
    /// <summary>
    /// Field initializers run before the constructor body, so this is already true when the
    /// constructor tests it, and the SDK interface is created.
    /// </summary>
    private bool _m_bIsEnablePCSDK = true;
    #endregion

    #region Constructor
    /// <summary>
    /// Builds the PCSDKInterface eagerly; awake relies on this, since it only null-checks the
    /// interface and does not consult IsEnble.
    /// </summary>
    public WCGPCSDKAccessMgr() {
        if (_m_bIsEnablePCSDK) {
            _m_wPCSDKAPI = new PCSDKInterface();
        }
    }
    #endregion

    #region Accessor
    /// <summary>
    /// Returns null until initSDK's config reply arrives; login then falls back to fixed defaults
    /// for sdkAdfrom and udid.
    /// </summary>
    public WCGPCSDKConfigObj pcSDKConfig {
        get { return _m_wPCSDKConfig; }
    }

    /// <summary>
    /// Gate checked at the start of most entry points; when it is false they return without
    /// touching the SDK, and any callback they were given is never called.
    /// </summary>
    public bool IsEnble {
        get { return false; }
    }
    #endregion

    #region Public Function
    /// <summary>
    /// Forwards awake to the SDK interface without the IsEnble gate; only a null interface skips
    /// it.
    /// </summary>
    public void awake() {
        if (_m_wPCSDKAPI != null) {
            _m_wPCSDKAPI.awake();
        }
    }

    public void onStart() {
        if (!IsEnble) { return; }

        _m_wPCSDKAPI.onStart();
    }

    /// <summary>
    /// Starts SDK initialization and in the same call requests the SDK config; the two requests go
    /// out back to back, and the caller's callback reports only initSDK's result, not the config
    /// fetch.
    /// </summary>
    public void initSDK(System.Action<EWCGPCSDKCallBackType, string> _callback) {
        if (!IsEnble) {
            return;
        }

        _m_wPCSDKAPI.initSDK(_callback);
        // On SUC the config is cached for pcSDKConfig, isUsePlatformPayWnd and login; any other
        // callback type leaves the field unchanged.
        _m_wPCSDKAPI.getSDKConfig((EWCGPCSDKCallBackType _sdkCallBackType, WCGPCSDKConfigObj _sdkConfig) => {
            if (_sdkCallBackType == EWCGPCSDKCallBackType.SUC) {
                _m_wPCSDKConfig = _sdkConfig;
            }
        });
    }

    /// <summary>
    /// The caller's callback goes to the SDK update unchanged; when the gate is closed it is never
    /// called.
    /// </summary>
    public void updateSDK(System.Action<EWCGPCSDKCallBackType, string> _callback) {
        if (!IsEnble) {
            return;
        }

        _m_wPCSDKAPI.updateSDK(_callback);
    }

    public void exitGame() {
        if (!IsEnble) { return; }

        // No completion callback is passed, so the caller gets no notice when the SDK finishes
        // exiting.
        _m_wPCSDKAPI.exitGame(null);
    }

    /// <summary>
    /// Returns a newly constructed WCGSDKReturn_SDKConfig on every call; it reads neither
    /// _m_wPCSDKConfig nor the SDK, and it is not gated by IsEnble.
    /// </summary>
    public WCGSDKReturn_SDKConfig getSDKConfig() {
        var _sdkConfig = new WCGSDKReturn_SDKConfig();
        return _sdkConfig;
    }

    /// <summary>
    /// Two-stage login: the SDK login runs first, and on SUC its app id, operation type and JSON
    /// payload go, together with game identifiers, to the PHP login request chosen by the guest
    /// flag. The caller's callback fires at most once across the paths below; on SDK failure it
    /// receives SDK_LOGIN_FAIL with null data.
    /// </summary>
    public void login(
        WCGSDKLoginPlatformInfo _loginInfo,
        bool _isAutoLogin,
        System.Action<
        EWCGPHPLoginVerifyCallBackType,
        PHPLoginCallBackData
        > _callback) {

        if (!IsEnble) { return; }

        // Missing platform info ends the call silently, and the callback is not invoked.
        if (_loginInfo == null) {
            return;
        }

        _m_wPCSDKAPI.login(
            _loginInfo.loginType,
            _isAutoLogin,
            (EWCGPCSDKCallBackType _sdkCallBackType,
            EWCGPHPLoginOperationType _operationType,
            string _sdkAppId,
            string _sdkLoginJsonDataStr,
            bool _isSDKGuestLogin
            ) => {
                // Only SUC continues to the PHP step; every other callback type takes the failure
                // branch below.
                if (_sdkCallBackType == EWCGPCSDKCallBackType.SUC) {
                    var _phpLoginType = (int)_loginInfo.loginType;
                    // Sign keys and ids are read from the singletons when the SDK replies, not
                    // when login was called, so values changed in between are the ones sent.
                    var _loginSignKey = WCGSingleton<WCGSDKDataMgr>.instance.loginSignKey;
                    var _rsaPublicKey = WCGSingleton<WCGSDKDataMgr>.instance.rsaPublickey;
                    var _loginSignUrl = _loginInfo.loginSignUrl;
                    // platformId and gameId stay ints here, whereas getGameOrderId converts them
                    // to strings for its post data.
                    var _platformId = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.platformId;
                    var _gameId = WCGSingleton<WCGSDKDataMgr>.instance.gameId;
                    var _carrier = WCGSingleton<WCGSDKDataMgr>.instance.carrier;
                    var _channal = WCGSingleton<WCGSDKDataMgr>.instance.channel;
                    var _adfrom1 = _loginInfo.adfrom1;
                    var _adfrom2 = _loginInfo.adfrom2;

                    // Defaults apply when initSDK's config has not arrived: sdkAdfrom becomes "pc"
                    // and udid the fixed literal below. Once config exists, udid comes from
                    // Unity's SystemInfo.deviceUniqueIdentifier through WCGPCSDKConfigObj.
                    var _sdkAdfrom = "pc";
                    if (WCGSingleton<WCGPCSDKAccessMgr>.instance.pcSDKConfig != null) {
                        _sdkAdfrom = WCGSingleton<WCGPCSDKAccessMgr>.instance.pcSDKConfig.sdkAdfrom;
                    }
                    var _udid = "pcudiddefaultvalue";
                    if (WCGSingleton<WCGPCSDKAccessMgr>.instance.pcSDKConfig != null) {
                        _udid = WCGSingleton<WCGPCSDKAccessMgr>.instance.pcSDKConfig.udid;
                    }

                    // Login post data carries the sign key, RSA public key and sign URL alongside
                    // the game's identifiers; WCGPHPAccessMgr receives it together with the SDK
                    // payload.
                    var _gameDataObjectByLoginPostData = new WCGPHPGameDataObjectByLoginPostData(
                        _loginSignKey,
                        _rsaPublicKey,
                        _loginSignUrl,
                        _platformId,
                        _gameId,
                        _carrier,
                        _channal,
                        _adfrom1,
                        _adfrom2, _sdkAdfrom);
                    // The same identifiers, plus the operation type and udid, are packed into the
                    // player-info object whose JSON form getPlayerInfoJsonStr builds.
                    var _gameDataObjectByPlayerInfo = WCGPHPGameDataObjectByPlayerInfo.makeData(_operationType,
                        _carrier,
                        _platformId,
                        _gameId,
                        _adfrom1,
                        _adfrom2,
                        _udid, _sdkAdfrom);

                    // The SDK's guest flag picks the PHP request, either guest login or SDK-token
                    // verification; both receive identical arguments.
                    if (_isSDKGuestLogin) {
                        WCGSingleton<WCGPHPAccessMgr>.instance.reqLoginByGuest(
                            _loginInfo.loginType,
                            _operationType,
                            _sdkAppId,
                            _gameDataObjectByLoginPostData,
                            _gameDataObjectByPlayerInfo,
                            _sdkLoginJsonDataStr,
                            (EWCGPHPLoginVerifyCallBackType _callbackType,
                            PHPLoginCallBackData _phpLoginData
                            ) => {
                                // _callback is the method parameter captured by every lambda here,
                                // so nulling it after the first call means a repeated PHP reply
                                // still reaches the SDK notification but not the caller.
                                if (_callback != null) {
                                    _callback(_callbackType, _phpLoginData);
                                }
                                _callback = null;

                                // The SDK is told the PHP result on every reply, after the caller
                                // has been notified.
                                _m_wPCSDKAPI.onPHPLoginCallBack(
                                    _loginInfo.loginType,
                                    _callbackType,
                                    _phpLoginData
                                    );
                            });
                    }
                    else {
                        WCGSingleton<WCGPHPAccessMgr>.instance.reqLoginBySDKToken(
                            _loginInfo.loginType,
                            _operationType,
                            _sdkAppId,
                            _gameDataObjectByLoginPostData,
                            _gameDataObjectByPlayerInfo,
                            _sdkLoginJsonDataStr,
                            (EWCGPHPLoginVerifyCallBackType _callbackType,
                            PHPLoginCallBackData _phpLoginData
                            ) => {
                                if (_callback != null) {
                                    _callback(_callbackType, _phpLoginData);
                                }
                                _callback = null;

                                _m_wPCSDKAPI.onPHPLoginCallBack(
                                    _loginInfo.loginType,
                                    _callbackType,
                                    _phpLoginData
                                    );
                            });
                    }
                }
                else {
                    // SDK failure reaches the caller as SDK_LOGIN_FAIL with null data, and no PHP
                    // request is made.
                    if (_callback != null) {
                        _callback(EWCGPHPLoginVerifyCallBackType.SDK_LOGIN_FAIL, null);
                    }
                    _callback = null;
                }
            });
    }

    /// <summary>
    /// _clickIndex and the callback are passed to the SDK unchanged.
    /// </summary>
    public void clickUserCenterBtn(int _clickIndex, System.Action<EWCGPCSDKCallBackType, string> _callback) {
        if (!IsEnble) {
            return;
        }

        _m_wPCSDKAPI.clickUserCenterBtn(_clickIndex, _callback);
    }

    /// <summary>
    /// Returns false when the gate is closed or no config has arrived from initSDK; otherwise
    /// returns the SDK-reported flag.
    /// </summary>
    public bool isUsePlatformPayWnd() {
        if (!IsEnble) {
            return false;
        }

        if (_m_wPCSDKConfig != null) {
            return _m_wPCSDKConfig.isUsePlatformPayWnd;
        }

        return false;
    }

    /// <summary>
    /// Requests a game order id in two hops: the SDK supplies its app id and extra data for the
    /// order, then WCGPHPAccessMgr.reqGameOrderId issues the id. The caller's callback receives
    /// success as a bool, the order id, the SDK value and the caller's own gameExtInfo echoed back.
    /// </summary>
    public void getGameOrderId(
        WCGSDKPayPlatformInfo _payPlatformInfo,
        string _rmbMoney,
        string _usMoney,
        string _currency,
        string _gameProductId,
        string _gameProductName,
        string _sdkProductId,
        string _gameExtInfo,
        System.Action<
        bool,
        string,
        string,
        string
        > _callback) {

        if (!IsEnble) { return; }

        if (_payPlatformInfo == null) {
            Debug.LogError("申请游戏订单号失败，原因：payPlatformInfo == null");
            return;
        }

        // Platform info is looked up by the current login type; a missing entry is logged and ends
        // the call with no callback.
        var _loginInfo = WCGSingleton<WCGSDKDataMgr>.instance.getSDKLoginPlatformInfo(
            WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType);
        if (_loginInfo == null) {
            Debug.LogError("获取当前登录的平台信息失败，原因：在随包资源APP表里面找不到该" + (WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType) + "平台数据");
            return;
        }

        var _adfrom1 = _loginInfo.adfrom1;
        var _adfrom2 = _loginInfo.adfrom2;

        // Numeric ids are converted to strings because this post data holds every field as a
        // string.
        var _gameId = WCGSingleton<WCGSDKDataMgr>.instance.gameId.ToString();
        var _carrier = WCGSingleton<WCGSDKDataMgr>.instance.carrier;

        var _gamePayCallBackUrl = _payPlatformInfo.gamePayCallBackUrl;
        var _platformId = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.platformId.ToString();

        var _gameOrderIdUrl = _payPlatformInfo.gameOrderIdUrl;
        var _rechargeOrderSignKey = WCGSingleton<WCGSDKDataMgr>.instance.rechargeOrderSignKey;

        // Account id and player id are both taken from the player's UID.
        var _phpAccountId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString();
        var _phpPlayerId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString();

        var _rmbMoneyStr = _rmbMoney;
        var _usMoneyStr = _usMoney;
        var _currencyStr = _currency;

        var _serverId = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverId;
        // The quantity sent with the order is the literal "1".
        var _num = "1";
        var _gameProductIdStr = _gameProductId;
        var _gameProductNameStr = _gameProductName;
        var _sdkProductIdStr = _sdkProductId;
        var _gameExtInfoStr = _gameExtInfo;

        var _gameData = new WCGPHPGameDataObjectByOrderIdPostData(
            _adfrom1,
            _adfrom2,
            _gameId,
            _carrier,
            _platformId,
            _gamePayCallBackUrl,
            _gameOrderIdUrl,
            _rechargeOrderSignKey,
            _phpAccountId,
            _phpPlayerId,
            _rmbMoneyStr,
            _usMoneyStr,
            _currencyStr,
            _serverId,
            _num,
            _gameProductIdStr,
            _gameProductNameStr,
            _sdkProductIdStr,
            _gameExtInfoStr
           );

        // _gameData is captured and reused for the PHP request, so the same object goes to both
        // the SDK and the server.
        _m_wPCSDKAPI.getGameOrderIdBySDKExtData(
            _gameData,
            (EWCGPCSDKCallBackType _sdkCallBackType,
            string _sdkAppId,
            WCGPHPGetGameOrderIdBySDKExtData _sdkExtData
            ) => {
                WCGSingleton<WCGPHPAccessMgr>.instance.reqGameOrderId(
                    _sdkAppId,
                    _gameData,
                    _sdkExtData,
                    (EWCGGetGameOrderIdCallBackType _callBackType,
                    string _gameOrderId,
                    string _sdkValue
                    ) => {
                        // The bool is true only for EWCGGetGameOrderIdCallBackType.SUC; every
                        // other type maps to false, with the order id and sdkValue passed through
                        // as returned.
                        if (_callback != null) {
                            _callback(
                                _callBackType == EWCGGetGameOrderIdCallBackType.SUC,
                                _gameOrderId,
                                _sdkValue,
                                _gameExtInfoStr
                                );
                        }
                    });
            });
    }

    /// <summary>
    /// Builds a payment data object from the player's current state and the order fields, then
    /// hands it to the SDK pay call with the caller's callback. _gameOrderId becomes the bill
    /// number. A null payPlatformInfo is logged and a missing login platform entry returns
    /// silently, both without invoking the callback.
    /// </summary>
    public void pay(
        WCGSDKPayPlatformInfo _payPlatformInfo,
        string _gameOrderId,
        string _rmbMoney,
        string _usMoney,
        string _currency,
        string _sdkProductId,
        string _gameProductId,
        string _gameProductName,
        string _sdkValue,
        string _gameExtInfo,
        System.Action<EWCGPCSDKCallBackType, string> _callback) {

        if (!IsEnble) { return; }

        if (_payPlatformInfo == null) {
            Debug.LogError("调用充值接口失败，原因：null == payPlatformInfo");
            return;
        }

        var _guildName = string.Empty;
        // The guild name stays empty when the player has no guild; guild.name is read only after
        // HasGuild returns true.
        if (WCGSingleton<WCGGuildMgr>.instance.HasGuild()) {
            _guildName = WCGSingleton<WCGGuildMgr>.instance.guild.name;
        }

        var _loginInfo = WCGSingleton<WCGSDKDataMgr>.instance.getSDKLoginPlatformInfo(
            WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType);
        if (_loginInfo == null) {
            return;
        }

        var _billno = _gameOrderId;
        var _phpAccountId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString();
        var _phpPlayerId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString();
        var _phpPlayerName = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.PlayerName;
        // The level is turned into a string here and converted back with int.Parse in the
        // constructor call below; int.Parse throws FormatException if that string is not an
        // integer.
        var _phpPlayerLevel = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL].ToString();
        var _phpPlayerServerId = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverId;
        var _phpPlayerServerName = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverId;
        var _guildNmameStr = _guildName;
        var _phpPlayerVipLevel = WCGSingleton<WCGSDKAPIPayMgr>.instance.getVipLevel().ToString();
        var _phpPlayerDualPearl = WCGSingleton<WCGSDKAPIPayMgr>.instance.getGemNum().ToString();
        var _phpPlayerSilver = WCGSingleton<WCGSDKAPIPayMgr>.instance.getSilverNum().ToString();
        var _rmbMoneyStr = _rmbMoney;
        var _usMoneyStr = _usMoney;
        var _currencyStr = _currency;
        var _sdkProductIdStr = _sdkProductId;
        var _gameProductIdStr = _gameProductId;
        var _gameProductNameStr = _gameProductName;
        var _gamePayCallBackUrl = _payPlatformInfo.gamePayCallBackUrl;
        var _sdkValueStr = _sdkValue;
        var _platformId = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.platformId.ToString();
        var _gameId = WCGSingleton<WCGSDKDataMgr>.instance.gameId.ToString();
        var _carrier = WCGSingleton<WCGSDKDataMgr>.instance.carrier;
        var _channel = WCGSingleton<WCGSDKDataMgr>.instance.channel;
        var _adfrom1 = _loginInfo.adfrom1;
        var _adfrom2 = _loginInfo.adfrom2;
        var _rsaPublicKey = WCGSingleton<WCGSDKDataMgr>.instance.rsaPublickey;
        var _gameOrderIdUrl = _payPlatformInfo.gameOrderIdUrl;
        var _rechargeOrderSignKey = WCGSingleton<WCGSDKDataMgr>.instance.rechargeOrderSignKey;
        var _gameExtInfoStr = _gameExtInfo;

        // Arguments are positional, so their order must match the WCGPCGameDataObjectBySDKPay
        // constructor exactly; swapping two string arguments here would shift values without any
        // compile error.
        var _gameDataBySDKPay = new WCGPCGameDataObjectBySDKPay(
            _adfrom1,
            _adfrom2,
            _gameId,
            _carrier,
            _platformId,
            _gamePayCallBackUrl,
            _gameOrderIdUrl,
            _rechargeOrderSignKey,
            _phpAccountId,
            _phpPlayerId,
            _phpPlayerName,
            int.Parse(_phpPlayerLevel),
            _rmbMoneyStr,
            _usMoneyStr,
            _currencyStr,
            _phpPlayerServerId,
            _phpPlayerServerName,
            _phpPlayerDualPearl,
            _gameProductIdStr,
            _gameProductNameStr,
            _sdkProductIdStr,
            _billno,
            _phpPlayerDualPearl,
            _phpPlayerSilver,
            _gameExtInfoStr
            );

        _m_wPCSDKAPI.pay(_gameDataBySDKPay, _callback);
    }

    /// <summary>
    /// Opens the SDK's recharge UI with a snapshot of the player's account, server and currency
    /// data; no order id or amount is involved. As in pay, a null payPlatformInfo is logged and a
    /// missing login platform entry returns silently, both without invoking the callback.
    /// </summary>
    public void openSDKRechargeInterface(
        WCGSDKPayPlatformInfo _payPlatformInfo,
        System.Action<EWCGPCSDKCallBackType, string> _callback) {

        if (_payPlatformInfo == null) {
            Debug.LogError("调用打开SDK充值界面接口失败，原因：null == payPlatformInfo");
            return;
        }

        var _guildName = string.Empty;
        if (WCGSingleton<WCGGuildMgr>.instance.HasGuild()) {
            _guildName = WCGSingleton<WCGGuildMgr>.instance.guild.name;
        }

        var _loginInfo = WCGSingleton<WCGSDKDataMgr>.instance.getSDKLoginPlatformInfo(
            WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType);
        if (_loginInfo == null) {
            return;
        }

        var _phpAccountId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString();
        var _phpPlayerId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString();
        var _phpPlayerName = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.PlayerName;
        // The level is cast directly to int here rather than going through a string as in pay.
        var _phpPlayerLevel = (int)WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL];
        var _phpPlayerServerId = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverId;
        var _phpPlayerServerName = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverId;
        var _phpPlayerGuildName = _guildName;
        var _phpPlayerVipLevel = WCGSingleton<WCGSDKAPIPayMgr>.instance.getVipLevel().ToString();
        var _phpPlayerDualPearl = WCGSingleton<WCGSDKAPIPayMgr>.instance.getGemNum().ToString();
        var _phpPlayerSilver = WCGSingleton<WCGSDKAPIPayMgr>.instance.getSilverNum().ToString();
        var _gamePayCallBackUrl = _payPlatformInfo.gamePayCallBackUrl;
        var _platformId = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.platformId.ToString();
        var _gameId = WCGSingleton<WCGSDKDataMgr>.instance.gameId.ToString();
        var _carrier = WCGSingleton<WCGSDKDataMgr>.instance.carrier;
        var _channel = WCGSingleton<WCGSDKDataMgr>.instance.channel;
        var _adfrom1 = _loginInfo.adfrom1;
        var _adfrom2 = _loginInfo.adfrom2;
        var _rsaPublicKey = WCGSingleton<WCGSDKDataMgr>.instance.rsaPublickey;
        var _gameOrderIdUrl = _payPlatformInfo.gameOrderIdUrl;
        var _rechargeOrderSignKey = WCGSingleton<WCGSDKDataMgr>.instance.rechargeOrderSignKey;

        // Positional arguments again; their order must match the
        // WCGPCGameDataObjectByOpenSDKRechargeInterface constructor.
        var _gameDataByInterface = new WCGPCGameDataObjectByOpenSDKRechargeInterface(
            _adfrom1,
            _adfrom2,
            _gameId,
            _carrier,
            _platformId,
            _gamePayCallBackUrl,
            _gameOrderIdUrl,
            _rechargeOrderSignKey,
            _phpAccountId,
            _phpPlayerId,
            _phpPlayerName,
            _phpPlayerLevel,
            _phpPlayerServerId,
            _phpPlayerServerName,
            _phpPlayerDualPearl,
            _phpPlayerSilver
            );

        _m_wPCSDKAPI.openSDKRechargeInterface(_gameDataByInterface, _callback);
    }

    /// <summary>
    /// 游戏事件
    /// </summary>
    public void gameEvent(WCGPCGameDataObjectByADData _adData) {
        if (!IsEnble) { return; }

        // The ad data goes to the SDK with no callback, so the caller gets no result.
        _m_wPCSDKAPI.gameEvent(_adData, null);
    }
    #endregion
}


/// <summary>
/// Snapshot of the SDK-reported config; each field is set once in the constructor and exposed
/// read-only.
/// </summary>
public class WCGPCSDKConfigObj {
    #region Member
    private bool _m_bIsHaveSDKExitBox;
    private bool _m_bIsShowSDKExitBoxInTheGame;
    /// <summary>
    /// The list reference is stored as given, not copied, so later changes to that list by the
    /// supplier show through sdkUserCenterMsgList.
    /// </summary>
    private List<string> _m_lSDKUserCenterMsgList;

    private bool _m_bIsUsePlatformPayWnd;
    private bool _m_bIsGetGameOrderId;

    private string _m_sSDKAdfrom;
    #endregion

    #region Constructor
    public WCGPCSDKConfigObj(
        bool _isHaveSDKExitBox,
        bool _isShowSDKExitBoxInTheGame,
        List<string> _sdkUserCenterMsgList,

        bool _isUsePlatformPayWnd,
        bool _isGetGameOrderId,
        string _sdkAdfrom) {

        _m_bIsHaveSDKExitBox = _isHaveSDKExitBox;
        _m_bIsShowSDKExitBoxInTheGame = _isShowSDKExitBoxInTheGame;
        _m_lSDKUserCenterMsgList = _sdkUserCenterMsgList;

        _m_bIsUsePlatformPayWnd = _isUsePlatformPayWnd;
        _m_bIsGetGameOrderId = _isGetGameOrderId;

        _m_sSDKAdfrom = _sdkAdfrom;
    }
    #endregion

    #region Accessor
    public bool isHaveSDKExitBox {
        get { return _m_bIsHaveSDKExitBox; }
    }

    public bool isShowSDKExitBoxInTheGame {
        get { return _m_bIsShowSDKExitBoxInTheGame; }
    }

    public List<string> sdkUserCenterMsgList {
        get { return _m_lSDKUserCenterMsgList; }
    }

    public bool isUsePlatformPayWnd {
        get { return _m_bIsUsePlatformPayWnd; }
    }

    public bool isGetGameOrderId {
        get { return _m_bIsGetGameOrderId; }
    }

    public string sdkAdfrom {
        get { return _m_sSDKAdfrom; }
    }

    /// <summary>
    /// Not stored: each read queries Unity's SystemInfo.deviceUniqueIdentifier, so the value does
    /// not depend on the SDK's reply.
    /// </summary>
    public string udid {
        get {
            return SystemInfo.deviceUniqueIdentifier;
        }
    }
    #endregion
}


/// <summary>
/// PHP数据上报
/// </summary>
public class WCGPHPGameDataObjectByLoginPostData {
    #region Member
    /// <summary>
    /// 签名
    /// </summary>
    private string _m_sLoginSignKey;

    /// <summary>
    /// RSA公钥内容
    /// </summary>
    private string _m_sRSAPublicKey;

    private string _m_sLoginSignUrl;

    /// <summary>
    /// Platform and game ids stay ints in this object, unlike the all-string order post data.
    /// </summary>
    private int _m_iPlatformID;
    private int _m_iGameID;
    private string _m_sCarrier;
    private string _m_sChannal;
    private string _m_sAdfrom1;
    private string _m_sAdfrom2;
    private string _m_sSDKAdfrom;
    #endregion

    #region Constructor
    /// <summary>
    /// Plain value holder: the constructor copies each argument into its field, and the accessors
    /// only read them back.
    /// </summary>
    public WCGPHPGameDataObjectByLoginPostData(
        string _loginSignKey,
        string _rsaPublicKey,
        string _loginSignUrl,

        int _platformId,
        int _gameId,
        string _carrier,
        string _channal,
        string _adfrom1,
        string _adfrom2,

        string _sdkAdfrom) {

        _m_sLoginSignKey = _loginSignKey;
        _m_sRSAPublicKey = _rsaPublicKey;
        _m_sLoginSignUrl = _loginSignUrl;
        _m_iPlatformID = _platformId;
        _m_iGameID = _gameId;
        _m_sCarrier = _carrier;
        _m_sChannal = _channal;
        _m_sAdfrom1 = _adfrom1;
        _m_sAdfrom2 = _adfrom2;

        _m_sSDKAdfrom = _sdkAdfrom;
    }
    #endregion

    #region Accessor
    public string loginSignKey {
        get { return _m_sLoginSignKey; }
    }

    public string rsaPublicKey {
        get { return _m_sRSAPublicKey; }
    }

    public string loginSignUrl {
        get { return _m_sLoginSignUrl; }
    }

    public int platformId {
        get { return _m_iPlatformID; }
    }

    public int gameId {
        get { return _m_iGameID; }
    }

    public string carrier {
        get { return _m_sCarrier; }
    }

    public string channal {
        get { return _m_sChannal; }
    }

    public string adfrom1 {
        get { return _m_sAdfrom1; }
    }

    public string adfrom2 {
        get { return _m_sAdfrom2; }
    }

    public string sdkAdfrom {
        get { return _m_sSDKAdfrom; }
    }
    #endregion
}

/// <summary>
/// 数据上报给SDK用于获取游戏订单ID
/// </summary>
public class WCGPHPGameDataObjectByOrderIdPostData {
    #region Member
    private string _m_sAdfrom1;
    private string _m_sAdfrom2;
    private string _m_sGameId;
    private string _m_sCarrier;
    private string _m_sPlatformId;
    private string _m_sRechargeCallBackUrl;
    /// <summary>
    /// Receives the pay platform's gameOrderIdUrl, while _m_sRechargeCallBackUrl receives
    /// gamePayCallBackUrl.
    /// </summary>
    private string _m_sRechargeSignUrl;
    private string _m_sRechargeSignKey;
    private string _m_sAccountId;
    private string _m_sPlayerId;
    private string _m_sRMBMoney;
    private string _m_sUSMoney;
    private string _m_sCurrency;
    private string _m_sServerId;
    /// <summary>
    /// getGameOrderId passes "1" here.
    /// </summary>
    private string _m_sNum;
    private string _m_sGameProductId;
    private string _m_sGameProductName;
    private string _m_sSDKProductId;
    private string _m_sGameExtInfo;
    #endregion

    #region Constructor
    /// <summary>
    /// Takes nineteen strings by position, so callers must keep this exact order; every field is
    /// written only here.
    /// </summary>
    public WCGPHPGameDataObjectByOrderIdPostData(
        string _adfrom1,
        string _adfrom2,
        string _gameId,
        string _carrier,
        string _platformId,
        string _callBackUrl,
        string _signUrl,
        string _signKey,
        string _accountId,
        string _playerId,
        string _rmbMoney,
        string _usMoney,
        string _currency,
        string _serverId,
        string _num,
        string _gameProductId,
        string _gameProductName,
        string _sdkProductId,
        string _gameExtInfo
        ) {

        _m_sAdfrom1 = _adfrom1;
        _m_sAdfrom2 = _adfrom2;
        _m_sGameId = _gameId;
        _m_sCarrier = _carrier;
        _m_sPlatformId = _platformId;
        _m_sRechargeCallBackUrl = _callBackUrl;
        _m_sRechargeSignUrl = _signUrl;
        _m_sRechargeSignKey = _signKey;
        _m_sAccountId = _accountId;
        _m_sPlayerId = _playerId;
        _m_sRMBMoney = _rmbMoney;
        _m_sUSMoney = _usMoney;
        _m_sCurrency = _currency;
        _m_sServerId = _serverId;
        _m_sNum = _num;
        _m_sGameProductId = _gameProductId;
        _m_sGameProductName = _gameProductName;
        _m_sSDKProductId = _sdkProductId;
        _m_sGameExtInfo = _gameExtInfo;
    }
    #endregion

    #region Accessor
    public string adfrom1 {
        get { return _m_sAdfrom1; }
    }

    public string adfrom2 {
        get { return _m_sAdfrom2; }
    }

    public string gameId {
        get { return _m_sGameId; }
    }

    public string carrier {
        get { return _m_sCarrier; }
    }

    public string platformId {
        get { return _m_sPlatformId; }
    }

    public string rechargeCallBackUrl {
        get { return _m_sRechargeCallBackUrl; }
    }

    public string rechargeSignUrl {
        get { return _m_sRechargeSignUrl; }
    }

    public string rechargeSignKey {
        get { return _m_sRechargeSignKey; }
    }

    public string accountId {
        get { return _m_sAccountId; }
    }

    public string playerId {
        get { return _m_sPlayerId; }
    }

    public string rmbMoney {
        get { return _m_sRMBMoney; }
    }

    public string usMoney {
        get { return _m_sUSMoney; }
    }

    public string currency {
        get { return _m_sCurrency; }
    }

    public string serverId {
        get { return _m_sServerId; }
    }

    public string num {
        get { return _m_sNum; }
    }

    public string gameProductId {
        get { return _m_sGameProductId; }
    }

    public string gameProductName {
        get { return _m_sGameProductName; }
    }

    public string sdkProductId {
        get { return _m_sSDKProductId; }
    }

    public string gameExtInfo {
        get { return _m_sGameExtInfo; }
    }
    #endregion
}


/// <summary>
/// Wraps a private, field-only object so that callers can only get its JSON text. Instances from
/// the public constructor hold no data and serialize to null; makeData fills them.
/// </summary>
public class WCGPHPGameDataObjectByPlayerInfo {
    #region Member
    private WCGPHPGameDataObjectByPlayerInfoOBJ _m_wPlayerInfoObj;

    /// <summary>
    /// LitJson maps these public fields to JSON keys by name, so renaming a field changes the
    /// payload that is produced.
    /// </summary>
    private class WCGPHPGameDataObjectByPlayerInfoOBJ {
        public int operation;
        public string carrier;
        public int platform;
        public string adfrom;
        public string adfrom2;
        public int gameid;
        public string adid;
        public string udid;
        public string os;
        public string device;
        public string mac;
        public string ip;
        public string sdkadfrom;
    }
    #endregion

    #region Constructor
    public WCGPHPGameDataObjectByPlayerInfo() {
    }
    #endregion

    #region Public Function
    /// <summary>
    /// Returns null when the object came from the parameterless constructor and was never filled;
    /// otherwise returns LitJson's JSON text of the inner object.
    /// </summary>
    public string getPlayerInfoJsonStr() {
        if (_m_wPlayerInfoObj == null) {
            return null;
        }
        else {
            return LitJson.JsonMapper.ToJson(_m_wPlayerInfoObj);
        }
    }
    #endregion

    #region Public Static Function
    /// <summary>
    /// Fills a new instance from the login context; the enum is stored as its int value, and _udid
    /// goes into both adid and udid.
    /// </summary>
    public static WCGPHPGameDataObjectByPlayerInfo makeData(
        EWCGPHPLoginOperationType _loginOperationType,
        string _carrier,
        int _platformId,
        int _gameId,
        string _adfrom1,
        string _adfrom2,
        string _udid, string _sdkAdfrom) {
        var _playerInfo = new WCGPHPGameDataObjectByPlayerInfo();

        _playerInfo._m_wPlayerInfoObj = new WCGPHPGameDataObjectByPlayerInfoOBJ();

        _playerInfo._m_wPlayerInfoObj.operation = (int)_loginOperationType;
        _playerInfo._m_wPlayerInfoObj.carrier = _carrier;
        _playerInfo._m_wPlayerInfoObj.platform = _platformId;
        _playerInfo._m_wPlayerInfoObj.adfrom = _adfrom1;
        _playerInfo._m_wPlayerInfoObj.adfrom2 = _adfrom2;
        _playerInfo._m_wPlayerInfoObj.gameid = _gameId;
        _playerInfo._m_wPlayerInfoObj.adid = _udid;
        _playerInfo._m_wPlayerInfoObj.udid = _udid;
        // os, device, mac and ip get the same fixed literal strings on every call.
        _playerInfo._m_wPlayerInfoObj.os = "pc";
        _playerInfo._m_wPlayerInfoObj.device = "pc";
        _playerInfo._m_wPlayerInfoObj.mac = "pcmacaddress";
        _playerInfo._m_wPlayerInfoObj.ip = "pcip";
        _playerInfo._m_wPlayerInfoObj.sdkadfrom = _sdkAdfrom;

        return _playerInfo;
    }
    #endregion
}
