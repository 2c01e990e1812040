/*
 * Builds the request for an explicit login through the SDK. makeData reads the login type, sign
 * URL and ad-source strings from the WCGSDKLoginPlatformInfo it is given, the sign key,
 * rsaPublickey, game id, carrier and channel from the WCGSDKDataMgr singleton, and the platform id
 * from the PHP login config. The fields have no setters, so the object keeps the values seen when
 * makeData ran, and one made with the bare constructor holds only nulls and zeros.
 */
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// GC2SDK_002_002_ReqLogin类
/// </summary>
public class WCGGC2SDK_002_002_ReqLogin
{
    //此协议号不走php

    private int _m_iLoginType;
    private string _m_sLoginSignKey;
    /// <summary>
    /// Receives the data manager's rsaPublickey string, which is exposed as rsaprivateKey.
    /// </summary>
    private string _m_sRsaprivatekey;
    private string _m_sloginSignURL;
    private int _m_iPlatformID;
    private int _m_iGameID;
    private string _m_sCarrier;
    private string _m_sChannal;
    private string _m_sADFrom1;
    private string _m_sADFrom2;

    public WCGGC2SDK_002_002_ReqLogin()
    {
    }

    public int loginType
    {
        get { return _m_iLoginType; }
    }
    public string loginSignKey
    {
        get { return _m_sLoginSignKey; }
    }
    public string rsaprivateKey
    {
        get { return _m_sRsaprivatekey; }
    }
    public string loginSignUrl
    {
        get { return _m_sloginSignURL; }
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

    /// <summary>
    /// A null _loginInfo throws a NullReferenceException on the first field, because the method
    /// does no check of its own.
    /// </summary>
    public static WCGGC2SDK_002_002_ReqLogin makeData(WCGSDKLoginPlatformInfo _loginInfo)
    {
        return new WCGGC2SDK_002_002_ReqLogin()
        {
            _m_iLoginType = (int)_loginInfo.loginType,
            _m_sLoginSignKey = WCGSingleton<WCGSDKDataMgr>.instance.loginSignKey,
            _m_sRsaprivatekey = WCGSingleton<WCGSDKDataMgr>.instance.rsaPublickey,
            _m_sloginSignURL = _loginInfo.loginSignUrl,
            _m_iPlatformID = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.platformId,
            _m_iGameID = WCGSingleton<WCGSDKDataMgr>.instance.gameId,
            _m_sCarrier = WCGSingleton<WCGSDKDataMgr>.instance.carrier,
            _m_sChannal = WCGSingleton<WCGSDKDataMgr>.instance.channel,
            _m_sADFrom1 = _loginInfo.adfrom1,
            _m_sADFrom2 = _loginInfo.adfrom2
        };
    }
}
