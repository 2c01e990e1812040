using System;
using GarvaFen;

/// <summary>
/// The account id and login token the login server gave on the last successful login, kept on the
/// device so that the next start can log in with them. Saved as "uid|token"; cleared when a login
/// fails or the player logs out.
/// </summary>
public class WCGLoginTokenSetting : _AALBasicSettingInfo
{
    public const char settingLocalSaveSplit = '|';
    private static WCGLoginTokenSetting _g_instance = null;
    private static string _m_sPath = "cachelogintoken";

    private string _m_sLoginUID = string.Empty;
    private string _m_sLoginToken = string.Empty;

    public WCGLoginTokenSetting(string _savePath) : base(_savePath)
    {
    }

    public static WCGLoginTokenSetting instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGLoginTokenSetting(_m_sPath);
            }
            return _g_instance;
        }
    }

    public string GetLoginUID()
    {
        return _m_sLoginUID;
    }

    public string GetLoginToken()
    {
        return _m_sLoginToken;
    }

    public void SaveLoginToken(string _uid, string _token)
    {
        _m_sLoginUID = _uid ?? string.Empty;
        _m_sLoginToken = _token ?? string.Empty;
        saveSetting();
    }

    public void ClearSettinInfo()
    {
        _m_sLoginUID = string.Empty;
        _m_sLoginToken = string.Empty;
        saveSetting();
    }

    protected override string _makeSettingStr()
    {
        return _m_sLoginUID + settingLocalSaveSplit + _m_sLoginToken;
    }

    protected override void _initSettingStr(string _infoStr)
    {
        _m_sLoginUID = string.Empty;
        _m_sLoginToken = string.Empty;
        if (string.IsNullOrEmpty(_infoStr))
        {
            return;
        }

        int idx = _infoStr.IndexOf(settingLocalSaveSplit);
        if (idx < 0)
        {
            return;
        }

        _m_sLoginUID = _infoStr.Substring(0, idx);
        _m_sLoginToken = _infoStr.Substring(idx + 1);
    }
}
