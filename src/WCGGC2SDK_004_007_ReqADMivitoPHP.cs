/*
 * Builds the same story start and end record as the SDK variant, but with one extra gate. The
 * start path returns fixed placeholders regardless of SDK state. The normal path returns null when
 * the SDK is off or when the PHP AD URL is null or empty. A result from the normal path therefore
 * always holds a non-empty phpUrl.
 */
using UnityEngine;

/// <summary>
/// SDK向PHP发送剧情开始和结束的数据类.
/// </summary>
public class WCGGC2SDK_004_007_ReqADMivitoPHP
{
    #region Data member.
    string _m_sServerID;
    string _m_sUID;
    int _m_iEventIndex;
    int _m_iLanguageType;
    string _m_sPHPURL;
    string _m_sPlatformId;
    string _m_sInfo;
    #endregion

    #region Property.
    public string serverId { get { return _m_sServerID; } }
    public string uid { get { return _m_sUID; } }
    public int eventIndex { get { return _m_iEventIndex; } }
    public int languageType { get { return _m_iLanguageType; } }
    public string phpUrl { get { return _m_sPHPURL; } }
    public string platformId { get { return _m_sPlatformId; } }
    public string info { get { return _m_sInfo; } }
    #endregion

    #region Construct function.
    #endregion



    /// <summary>
    /// 制作“发送剧情开始和结束的数据类”的数据类对象.
    /// </summary>
    /// <returns>返回制作成功的对象，否则返回NULL.</returns>
    public static WCGGC2SDK_004_007_ReqADMivitoPHP makeData(string _uid, int _eventIndex, string _extraInfo, bool _isStartAd = false)
    {
        // With _isStartAd set, _uid and _extraInfo are ignored, and language 0, platform "0" and a
        // fixed guide URL are used.
        if (_isStartAd)
        {
            WCGGC2SDK_004_007_ReqADMivitoPHP _tmpThisObj = new WCGGC2SDK_004_007_ReqADMivitoPHP();
            _tmpThisObj._m_sServerID = string.Empty;
            _tmpThisObj._m_sUID = string.Empty;
            _tmpThisObj._m_iEventIndex = _eventIndex;
            _tmpThisObj._m_iLanguageType = 0;
            _tmpThisObj._m_sPHPURL = "http://guide.example/Wguide/index";
            _tmpThisObj._m_sPlatformId = "0";
            _tmpThisObj._m_sInfo = string.Empty;

            return _tmpThisObj;
        }

        if (WCGSingleton<WCGSDKDataMgr>.instance.isUseSDK() == false)
        {
            return null;
        }

        // Unlike the SDK variant, which falls back to an empty URL, this variant cancels the
        // request when the AD URL is missing.
        if (string.IsNullOrEmpty(WCGSingleton<WCGPHPConfigMgr>.instance.getPHPADUrl()))
        {
            return null;
        }

        WCGGC2SDK_004_007_ReqADMivitoPHP _thisObj = new WCGGC2SDK_004_007_ReqADMivitoPHP();
        _thisObj._m_sServerID = WCGSingleton<WCGPHPConfigMgr>.instance.getServerID();
        _thisObj._m_sUID = _uid;
        _thisObj._m_iEventIndex = _eventIndex;
        // The language is the int value of the current game language setting.
        _thisObj._m_iLanguageType = (int)WCGGameSetting.instance.getCurrentLanguage();
        _thisObj._m_sPHPURL = WCGSingleton<WCGPHPConfigMgr>.instance.getPHPADUrl();
        _thisObj._m_sPlatformId = WCGSingleton<WCGPHPConfigMgr>.instance.getPlatformId().ToString();
        _thisObj._m_sInfo = _extraInfo;

        return _thisObj;
    }
}
