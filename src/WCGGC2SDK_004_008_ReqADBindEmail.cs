/// <summary>
/// Builds an email binding request from the given address, the current language, the server id, the
/// player UID, and a PHP URL made by appending a fixed path to the login config's userSignUrl.
/// makeData always returns a new object and stores the email unchecked.
/// </summary>
public class WCGGC2SDK_004_008_ReqADBindEmail
{
    #region Data member.
    string _m_sGameID;
    string _m_sEmail;
    int _m_iLanguageType;
    string _m_sPHPURL;
    string _m_sServerId;
    string _m_sUID;
    #endregion

    #region Property.
    public string gameId{get{return _m_sGameID;}}
    public string email{get{return _m_sEmail;}}
    public int languageType{get{return _m_iLanguageType;}}
    public string phpUrl{get{return _m_sPHPURL;}}
    public string serverId { get { return _m_sServerId; } }
    public string uid { get { return _m_sUID; } }
    #endregion

    #region Construct function.
    #endregion
    


    public static WCGGC2SDK_004_008_ReqADBindEmail makeData(string _email)
    {
        WCGGC2SDK_004_008_ReqADBindEmail _thisObj = new WCGGC2SDK_004_008_ReqADBindEmail();
        _thisObj._m_sGameID = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.gameId;
        _thisObj._m_sEmail = _email;
        _thisObj._m_iLanguageType = (int)WCGGameSetting.instance.getCurrentLanguage();
        _thisObj._m_sServerId = WCGSingleton<WCGPHPConfigMgr>.instance.getServerID();
        _thisObj._m_sUID = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString();
        // For example, a userSignUrl of "base" gives "base/Source/index/type/902"; a value ending
        // in a slash gives a double slash.
        _thisObj._m_sPHPURL = string.Format("{0}/Source/index/type/902", WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.userSignUrl);

        return _thisObj;
    }
}
