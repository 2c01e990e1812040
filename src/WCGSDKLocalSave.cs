/*
 * Persists the last used login platform type as a short settings string under "wcgsdklocalsave"
 * and exposes it through a static instance. _makeSettingStr writes the type name followed by a
 * separator, and _initSettingStr reads the first segment back. saveLoginType stores, saves and
 * notifies LoginTypeDelegate, while clear resets to NONE and saves without notifying.
 */
using UnityEngine;


using GarvaFen;
using System.Text.RegularExpressions;
using System.Text;


public class WCGSDKLocalSave : _AALBasicSettingInfo
{
    public System.Action<EWCGAppLoginPlatformType> LoginTypeDelegate;

    private const string SDKLocalSaveSplit = "&sdklocalsave&";
    private static WCGSDKLocalSave _m_gInstance = new WCGSDKLocalSave();

    private EWCGAppLoginPlatformType _m_eLoginPlatformType;

    public WCGSDKLocalSave()
        :
        base("wcgsdklocalsave")
    { }

    public static WCGSDKLocalSave instance
    {
        get
        {
            if (_m_gInstance == null)
            {
                _m_gInstance = new WCGSDKLocalSave();
            }
            return _m_gInstance;
        }
    }

    /////////////////////////////////////////////////////

    public EWCGAppLoginPlatformType LoginType
    {
        get
        {
            return _m_eLoginPlatformType;
        }
    }

    /////////////////////////////////////////////////////

    protected override void _initSettingStr(string _infoStr)
    {
        // A null or empty string keeps the current value, which is the enum default until
        // something is saved.
        if (_infoStr == null)
        {
            return;
        }

        if (_infoStr.Length < 1)
        {
            return;
        }

        // The separator has no regex metacharacters, so it splits literally: "GUEST&sdklocalsave&"
        // gives ["GUEST", ""], and index 0 is used.
        string[] strings = Regex.Split(_infoStr, SDKLocalSaveSplit);
        if (strings.Length > 0)
        {
            // Parses case-insensitively; a name that is not an enum member makes Enum.Parse throw
            // ArgumentException.
            _m_eLoginPlatformType = (EWCGAppLoginPlatformType)System.Enum.Parse(typeof(EWCGAppLoginPlatformType), strings[0], true);
        }
    }

    protected override string _makeSettingStr()
    {
        StringBuilder _sb = new StringBuilder();
        _sb.Append(_m_eLoginPlatformType.ToString());
        _sb.Append(SDKLocalSaveSplit);

        return _sb.ToString();
    }

    public void clear()
    {
        _m_eLoginPlatformType = EWCGAppLoginPlatformType.NONE;

        this.saveSetting();
    }

    public void saveLoginType(EWCGAppLoginPlatformType _loginType)
    {
        _m_eLoginPlatformType = _loginType;
        this.saveSetting();

        if (LoginTypeDelegate != null)
        {
            LoginTypeDelegate(_loginType);
        }
    }
}
