/*
 * Holds the SDK-side runtime state for login and payment as a singleton: progress flags set by the
 * set*State methods, platform lists built from the PHP login config, and the SDK config object.
 * getIsPlatformInitSuc combines four of those flags into one readiness answer, and skips them
 * entirely when mainCamera reports the SDK as unused. loadSDKRefData must run before any lookup by
 * login or pay type can find an entry. setLoadSDKRefDataState then triggers local-save init and
 * two protocol requests. The persisted login type lives in WCGSDKLocalSave, and logout resets it
 * before tearing down the scene, token, voice and audio state.
 */
using UnityEngine;
using System.Collections.Generic;

using GarvaFen;

/// <summary>
/// sdk数据管理
/// </summary>
public class WCGSDKDataMgr : WCGSingleton<WCGSDKDataMgr>
{
    /// <summary>
    /// Invoked with no arguments at the end of setGetSDKConfigState, after the new config is stored
    /// and its login-button flag forced off.
    /// </summary>
    public System.Action onGetSDKConfigDelegate;

    private bool _m_bIsPermissionsSuc = false;
    private bool _m_bIsForceLiuhai = false;
    private bool _m_bIsInitSDKSuc = false;
    private bool _m_bIsUpdateSDKSuc = false;
    private bool _m_bIsGetSDKConfigSuc = false;
    private bool _m_bIsLoadSDKRefDataSuc = false;


    /// <summary>
    /// No member here reassigns this after its initializer, so deviceOSTye reports Android, and the
    /// adfrom formatting in WCGSDKLoginPlatformInfo branches on that value.
    /// </summary>
    private EWCGDeviceOSType _m_eOSType = EWCGDeviceOSType.Android;
    private string _m_sSignKey; // 签名key,用于登陆
    private string _m_sRSAPublicKey; // RSA公钥
    private string _m_sRechargeOrderSignKey;
    private string _m_sClientVersion;

    //refData
    private int _m_iGameId;
    private string _m_sCarrier;
    private string _m_sChannel;
    private List<WCGSDKLoginPlatformInfo> _m_lSDKLoginPlatformList;
    private List<WCGSDKPayPlatformInfo> _m_lSDKPayPlatformList;

    private WCGSDKReturn_SDKConfig _m_wSDKConfig;

    /// <summary>
    /// Snapshot of the saved login type taken in _initSDKDataMgr; unlike nowLoginType, it does not
    /// follow later saveLoginType calls.
    /// </summary>
    private EWCGAppLoginPlatformType _m_eLastLoginType = EWCGAppLoginPlatformType.NONE;
    /// <summary>
    /// Starts true, but clear() sets it to false rather than back to true.
    /// </summary>
    private bool _m_bIsFristLogin = true;
    private bool _m_bGuestIsBind = false;

    // 用户中心消息列表
    private List<string> _m_lSDKUserCenterMsgList;

    private bool _m_bIsNewAccount;
    private bool _m_bIsHaveSDKExitTipBox;

    private bool _m_bIsReAutoLogin;
    private EWCGAppLoginPlatformType _m_bReAutoLoginType;


    private bool _m_bIsUseSDKDebugConfig;
    private bool _m_bIsShowExitTipBoxForInGame;

    private string _m_sPackageName = string.Empty;

    private EWCGIOSCountryCode _m_eIOSLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_US;

    /// <summary>
    /// Reading mainCamera.ClientVersionInfo means WCGGame's mainCamera must be non-null when this
    /// singleton is first built, or a NullReferenceException is thrown here.
    /// </summary>
    public WCGSDKDataMgr()
    {

        this._m_sSignKey = "YOUR_LOGIN_SIGN_KEY";
        this._m_sRSAPublicKey = "MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQCfRTdcPIH10gT9f31rQuIInLwe7fl2dtEJ93gTmjE9c2H+kLVENWgECiJVQ5sonQNfwToMKdO0b3Olf4pgBKeLThraz/L3nYJYlbqjHC3jTjUnZc0luumpXGsox62+PuSGBlfb8zJO6hix4GV/vhyQVCpG9aYqgE7zyTRZYX9byQIDAQAB";
        this._m_sRechargeOrderSignKey = "YOUR_RECHARGE_ORDER_SIGN_KEY";


        LANRARIAClientInfo _info = WCGSingleton<WCGGame>.instance.mainCamera.ClientVersionInfo;
        // If the camera has no version info, clientVersion stays null.
        if (_info != null)
        {
            // Joins the four parts with underscores, e.g. versions 1, 2, 3 and 45 give "1_2_3_45".
            this._m_sClientVersion = string.Format("{0}_{1}_{2}_{3}", _info.majorVersion, _info.minorVersion, _info.revisionVersion, _info.buildVersion);
        }

        // The three lists start empty rather than null, so the lookups and setSDKUserCenterList
        // work before loadSDKRefData has run.
        _m_lSDKLoginPlatformList = new List<WCGSDKLoginPlatformInfo>();
        _m_lSDKPayPlatformList = new List<WCGSDKPayPlatformInfo>();
        _m_lSDKUserCenterMsgList = new List<string>();
        _m_bGuestIsBind = false;
    }

    /////////////////////////////////////////////////

    /// <summary>
    /// 获取权限是否成功
    /// </summary>
    public bool isPermissionsSuc
    {
        get
        {
            return this._m_bIsPermissionsSuc;
        }
    }

    public bool isInitSDKSuc
    {
        get
        {
            return this._m_bIsInitSDKSuc;
        }
    }


    public bool isUpdateSDKSuc
    {
        get
        {
            return this._m_bIsUpdateSDKSuc;
        }
    }


    public bool isGetSDKConfigSuc
    {
        get
        {
            return this._m_bIsGetSDKConfigSuc;
        }
    }


    public bool isLoadSDKRefDataSuc
    {
        get
        {
            return this._m_bIsLoadSDKRefDataSuc;
        }
    }


    public EWCGDeviceOSType deviceOSTye
    {
        get
        {
            return this._m_eOSType;
        }
    }


    public string loginSignKey
    {
        get
        {
            return this._m_sSignKey;
        }
    }

    public string rsaPublickey
    {
        get
        {
            return this._m_sRSAPublicKey;
        }
    }


    public string rechargeOrderSignKey
    {
        get
        {
            return this._m_sRechargeOrderSignKey;
        }
    }


    public string clientVersion
    {
        get
        {
            return this._m_sClientVersion;
        }
    }


    public int gameId
    {
        get
        {
            return this._m_iGameId;
        }
    }


    public string carrier
    {
        get
        {
            return this._m_sCarrier;
        }
    }


    public string channel
    {
        get
        {
            return this._m_sChannel;
        }
    }


    public List<WCGSDKLoginPlatformInfo> sdkLoginPlatformList
    {
        get
        {
            return this._m_lSDKLoginPlatformList;
        }
    }


    public List<WCGSDKPayPlatformInfo> sdkPayPlatformList
    {
        get
        {
            return this._m_lSDKPayPlatformList;
        }
    }


    public WCGSDKReturn_SDKConfig sdkconfig
    {
        get
        {
            return this._m_wSDKConfig;
        }
    }


    public EWCGAppLoginPlatformType lastLoginType
    {
        get
        {
            return this._m_eLastLoginType;
        }
    }

    /// <summary>
    /// Reads the live persisted value, so after logout saves NONE this returns NONE while
    /// lastLoginType still holds the value snapshotted at init.
    /// </summary>
    public EWCGAppLoginPlatformType nowLoginType
    {
        get
        {
            return WCGSDKLocalSave.instance.LoginType;
        }
    }

    public bool isBindGuest
    {
        get
        {
            return this._m_bGuestIsBind;
        }
    }

    public List<string> sdkUserCenterMsgList
    {
        get
        {
            return this._m_lSDKUserCenterMsgList;
        }
        // Callers must pass a non-null list here, since setSDKUserCenterList calls Clear, Count
        // and Add on it without a check.
        set
        {
            this._m_lSDKUserCenterMsgList = value;
        }
    }

    public bool isFristLogin
    {
        get
        {
            return this._m_bIsFristLogin;
        }
        set
        {
            this._m_bIsFristLogin = value;
        }
    }


    public bool isNewAccount
    {
        get
        {
            return this._m_bIsNewAccount;
        }
        set
        {
            this._m_bIsNewAccount = value;
        }
    }


    public bool isHaveSDKExitTipBox
    {
        get
        {
            return this._m_bIsHaveSDKExitTipBox;
        }
        set
        {
            this._m_bIsHaveSDKExitTipBox = value;
        }
    }

    public bool isReAutoLogin
    {
        get
        {
            return this._m_bIsReAutoLogin;
        }
        set
        {
            this._m_bIsReAutoLogin = value;
        }
    }

    public EWCGAppLoginPlatformType reAutoLoginType
    {
        get
        {
            return this._m_bReAutoLoginType;
        }
        set
        {
            this._m_bReAutoLoginType = value;
        }
    }


    public bool isUseSDKDebugConfig
    {
        get
        {
            return this._m_bIsUseSDKDebugConfig;
        }
        set
        {
            this._m_bIsUseSDKDebugConfig = value;
        }
    }

    public bool isShowExitTipBoxForInGame
    {
        get
        {
            return this._m_bIsShowExitTipBoxForInGame;
        }
        set
        {
            this._m_bIsShowExitTipBoxForInGame = value;
        }
    }


    public string packageName
    {
        get
        {
            return this._m_sPackageName;
        }
        set
        {
            this._m_sPackageName = value;
        }
    }

    public EWCGIOSCountryCode iosLocaleCountryCode
    {
        get
        {
            return this._m_eIOSLocaleCountryCode;
        }
        set
        {
            this._m_eIOSLocaleCountryCode = value;
        }
    }


    ///////////////////////////////////////////////////

    public void clear()
    {
        // Resets both per-session login flags to false; isFristLogin is not restored to its
        // initial true.
        this._m_bIsNewAccount = false;
        this._m_bIsFristLogin = false;
    }


    private void _initSDKDataMgr()
    {
        // init runs before the read on the next line, so the lastLoginType snapshot is taken after
        // the save object has been initialised.
        WCGSDKLocalSave.instance.init();
        this._m_eLastLoginType = WCGSDKLocalSave.instance.LoginType;
        
        // Both requests go out each time this method runs, which is on every
        // setLoadSDKRefDataState call.
        WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.reqUserCenterAmount();
        WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.reqSDKIsHaveExitGameTipBox();
    }

    /// <summary>
    /// 平台是否初始化成功
    /// </summary>
    /// <returns></returns>
    public bool getIsPlatformInitSuc()
    {
        // With the SDK disabled, the platform counts as ready no matter which flags were set.
        if (!isUseSDK())
        {
            return true;
        }

        bool _bss = false;

        if (!isUseSDK())
        {
            return true;
        }

        // Permissions, init, update and config must all be true; the ref-data flag is not part of
        // this check.
        if (_m_bIsPermissionsSuc && _m_bIsInitSDKSuc && _m_bIsUpdateSDKSuc && _m_bIsGetSDKConfigSuc)
        {
            _bss = true;
        }
        return _bss;
    }


    /// <summary>
    /// 加载sdk参考数据
    /// </summary>
    public void loadSDKRefData(System.Action<bool> _onLoadSDKRefData)
    {

        // int.Parse throws FormatException on a non-numeric gameId, before any list is rebuilt or
        // the callback is invoked.
        _m_iGameId = int.Parse(WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.gameId);
        _m_sCarrier = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.carrier;
        // Channel is stored before the login loop because initLoginPlatformInfo reads channel from
        // this singleton to build adfrom2.
        _m_sChannel = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.channel;
        List<EWCGAppLoginPlatformType> _numLoginList = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.loginPlatTypeList;
        List<EWCGAppPayPlatformType> _numPayList = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.payPlatTypeList;

        //login
        if (_numLoginList != null)
        {
            // Cleared only when the config list is non-null; a null list leaves the previous
            // entries in place.
            _m_lSDKLoginPlatformList.Clear();
            for (int i = 0; i < _numLoginList.Count; i++)
            {
                WCGSDKLoginPlatformInfo _sdkLoginPlatformInfo = new WCGSDKLoginPlatformInfo();
                // Types with no row in the login platform ref table return false and are left out,
                // so the list can be shorter than the config list while keeping its order.
                if (_sdkLoginPlatformInfo.initLoginPlatformInfo(_numLoginList[i]))
                {
                    _m_lSDKLoginPlatformList.Add(_sdkLoginPlatformInfo);
                }
            }
        }

        //pay
        if (_numPayList != null)
        {
            _m_lSDKPayPlatformList.Clear();
            for (int i = 0; i < _numPayList.Count; i++)
            {
                WCGSDKPayPlatformInfo _payInfo = new WCGSDKPayPlatformInfo();
                // Same filtering as for login: pay types that fail initPayPlatformInfo are
                // dropped.
                if (_payInfo.initPayPlatformInfo(_numPayList[i]))
                {
                    _m_lSDKPayPlatformList.Add(_payInfo);
                }
            }
        }

        if (_onLoadSDKRefData != null)
        {
            // Always passes true once parsing gets this far; the ref-data flag is set separately
            // by setLoadSDKRefDataState.
            _onLoadSDKRefData(true);
        }
    }

    //设置权限是否成功
    public void setPermissionsState(bool _isSuc)
    {
        this._m_bIsPermissionsSuc = _isSuc;
    }

    public void setForceLiuhai(bool _isForce)
    {
        this._m_bIsForceLiuhai = _isForce;
    }

    //设置sdk初始化是否成功
    public void setInitSDKState(bool _isSuc)
    {
        this._m_bIsInitSDKSuc = _isSuc;
    }

    //设置sdk更新是否成功
    public void setUpdateSDKState(bool _isSuc)
    {
        this._m_bIsUpdateSDKSuc = _isSuc;
    }

    //设置sdk配置
    public void setGetSDKConfigState(bool _isSuc, WCGSDKReturn_SDKConfig _sdkConfig)
    {
        this._m_bIsGetSDKConfigSuc = _isSuc;
        this._m_wSDKConfig = _sdkConfig;
        // Overrides whatever the SDK returned, so subscribers notified below always see
        // isShowLoginBtn as false.
        this._m_wSDKConfig.isShowLoginBtn = false;

        if (onGetSDKConfigDelegate != null)
        {
            onGetSDKConfigDelegate();
        }
    }

    //设置加载sdk参考数据是否成功
    public void setLoadSDKRefDataState(bool _isSuc)
    {
        this._m_bIsLoadSDKRefDataSuc = _isSuc;
        // Runs local-save init and the two requests whether _isSuc is true or false.
        _initSDKDataMgr();
    }

    /// <summary>
    /// 设置sdk用户中心消息列表
    /// 必须按顺序添加
    /// </summary>
    /// <param name="_index"></param>
    /// <param name="_msgLanguageKey"></param>
    public void setSDKUserCenterList(int _index, string _msgLanguageKey)
    {
        // An empty key returns before the index-0 clear, so the previous list survives.
        if (string.IsNullOrEmpty(_msgLanguageKey))
        {
            return;
        }

        // Index 0 starts a new sequence. For example, indexes 0, 1, 2 give three entries, while
        // sending 0 then 2 leaves one entry, because index 2 exceeds Count 1 and is neither
        // appended nor stored.
        if (_index == 0)
        {
            _m_lSDKUserCenterMsgList.Clear();
        }

        string msg = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_msgLanguageKey);
        // Only the next free slot (index equal to Count) appends; smaller indexes overwrite in
        // place.
        if (_index == _m_lSDKUserCenterMsgList.Count)
        {
            _m_lSDKUserCenterMsgList.Add(msg);
        }
        else if (_index < _m_lSDKUserCenterMsgList.Count)
        {
            _m_lSDKUserCenterMsgList[_index] = msg;
        }
    }


    public void setGuestIsBind(bool _isBind)
    {
        _m_bGuestIsBind = _isBind;
    }
    

    //根据_loginType获取sdk登陆平台信息
    public WCGSDKLoginPlatformInfo getSDKLoginPlatformInfo(EWCGAppLoginPlatformType _loginType)
    {

        //for inspector
        if (_m_lSDKLoginPlatformList == null)
        {
            return null;
        }

        // A linear scan that returns the first entry with a matching loginType; null entries are
        // skipped, and no match gives null.
        WCGSDKLoginPlatformInfo _loginInfo = null;
        for (int i = 0; i < _m_lSDKLoginPlatformList.Count; i++)
        {
            _loginInfo = _m_lSDKLoginPlatformList[i];

            //for inspector
            if (_loginInfo == null)
            {
                continue;
            }
            
            if (_loginInfo.loginType == _loginType)
            {
                return _loginInfo;
            }
        }

        return null;
    }

    //根据_payType获取sdk支付平台信息
    public WCGSDKPayPlatformInfo getSDKPayPlatformInfo(EWCGAppPayPlatformType _payType)
    {

        //for inspector
        if (_m_lSDKPayPlatformList == null)
        {
            return null;
        }

        // Same first-match scan as getSDKLoginPlatformInfo, keyed on payType.
        WCGSDKPayPlatformInfo _payInfo = null;
        for (int i = 0; i < _m_lSDKPayPlatformList.Count; i++)
        {
            _payInfo = _m_lSDKPayPlatformList[i];

            //for inspector
            if (_payInfo == null)
            {
                continue;
            }

            if (_payInfo.payType == _payType)
            {
                return _payInfo;
            }
        }

        return null;
    }

    /// <summary>
    /// 是否使用SDK
    /// </summary>
    /// <returns></returns>
    public bool isUseSDK()
    {
        bool _bIsUse = false;
        
        // Read fresh from mainCamera on each call, so getIsPlatformInitSuc sees a change to that
        // flag immediately.
        _bIsUse = WCGSingleton<WCGGame>.instance.mainCamera.isUseSDK;

        return _bIsUse;
    }

    //是否使用游戏token登陆
    public bool isUseGameTokenLogin()
    {
        // Uses the type snapshotted at init, not nowLoginType, so a login saved later in the
        // session does not change the answer until _initSDKDataMgr runs again.
        EWCGAppLoginPlatformType _type = WCGSingleton<WCGSDKDataMgr>.instance.lastLoginType;
        if (_type == EWCGAppLoginPlatformType.NONE)
        {
            return false;
        }

        WCGSDKLoginPlatformInfo _info = WCGSingleton<WCGSDKDataMgr>.instance.getSDKLoginPlatformInfo(_type);
        // A type missing from the loaded platform list means no token auto-login, the same result
        // as NONE.
        if (_info == null)
        {
            return false;
        }

        return _info.isUseGameTokenAutoLogin;
    }

    public EWCGLanguage getLanguage(string language)
    {
        if (language == null)
        {
            return EWCGLanguage.NONE;
        }

        // Branches are tested in order and the first substring hit wins. For example, "ja_JP"
        // fails the zh, cn, en and us tests and returns JA_JP, while "pt_BR" matches nothing and
        // returns NONE.
        if (language.IndexOf("zh", System.StringComparison.OrdinalIgnoreCase) > -1 || language.IndexOf("cn",System.StringComparison.OrdinalIgnoreCase) > -1)
        {
            return EWCGLanguage.ZH_CN;
        }
        else if (language.IndexOf("en", System.StringComparison.OrdinalIgnoreCase) > -1 || language.IndexOf("us",System.StringComparison.OrdinalIgnoreCase) > -1)
        {
            return EWCGLanguage.EN_US;
        }
        else if (language.IndexOf("ja", System.StringComparison.OrdinalIgnoreCase) > -1 || language.IndexOf("jp") > -1)
        {
            return EWCGLanguage.JA_JP;
        }
        else if (language.IndexOf("tr", System.StringComparison.OrdinalIgnoreCase) > -1)
        {
            return EWCGLanguage.TR_TR;    
        }
        else if (language.IndexOf("ru", System.StringComparison.OrdinalIgnoreCase) > -1)
        {
            return EWCGLanguage.RU_RU;     
        }
        return EWCGLanguage.NONE;
    }

    public void logout()
    {

        // Persists NONE first; saveLoginType also fires LoginTypeDelegate with NONE before any of
        // the teardown below.
        WCGSDKLocalSave.instance.saveLoginType(EWCGAppLoginPlatformType.NONE);

        //退出场景
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSettings>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSettings>.instance.quitScene();
        }


        WCGLoginTokenSetting.instance.ClearSettinInfo();

        //退出游戏
        WCGSingleton<WCGGame>.instance.relogin();

        //退出语聊房间        
        WCGSingleton<LANRARIAYouMeTalkMgr>.instance.quitAllRoom(null);

        //清除缓存文件
        WCGSingleton<WCGYouMeIMMgr>.instance.clearAudioCache();
    }
}
