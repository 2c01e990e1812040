/*
 * Builds one login platform entry from the login platform ref table, the translated name, and the
 * URL settings in WCGPHPConfigMgr. WCGSDKDataMgr.loadSDKRefData creates one entry per configured
 * type and keeps it only when initLoginPlatformInfo returns true.
 */
using UnityEngine;

// sdk登陆平台信息
public class WCGSDKLoginPlatformInfo : WCGSingleton<WCGSDKLoginPlatformInfo>
{

    private EWCGAppLoginPlatformType _m_eLoginType;
    private WCGPSpriteIndex _m_wIcon;
    private string _m_sName;
    private string _m_sAdfrom1;
    private string _m_sAdfrom2;
    private string _m_sLoginSignUrl;
    private string _m_sCheckBindSignUrl;
    private string _m_sCheckBindSignAddress;
    private bool _m_bIsUseGameTokenAutoLogin;
        
    public WCGSDKLoginPlatformInfo()
    { }

    public EWCGAppLoginPlatformType loginType
    {
         get { return this._m_eLoginType; }
    }

    public WCGPSpriteIndex loginIcon
    {
        get { return this._m_wIcon; }
    }

    public string loginName
    {
        get { return this._m_sName; }
    }

    public string adfrom1
    {
        get { return this._m_sAdfrom1; }
    }

    public string adfrom2
    {
        get { return this._m_sAdfrom2; }
    }

    public string loginSignUrl
    {
        get { return this._m_sLoginSignUrl; }
    }

    public string chechBindSignUrl
    {
        get { return this._m_sCheckBindSignUrl; }
    }

    public bool isUseGameTokenAutoLogin
    {
        get { return this._m_bIsUseGameTokenAutoLogin; }
    }


    public bool initLoginPlatformInfo(EWCGAppLoginPlatformType _loginType)
    {
        // 从SDK登陆平台引用数据表中获取data
        WCGAppLoginPlatformRefObj _refObj = WCGSingleton<WCGPRefCoreMgr>.instance.appLoginPlatformMap.getRef((int)_loginType);
        // A missing ref row returns false and leaves every field at its default.
        if (_refObj == null)
        {
            return false;
        }


        /////////////////////////////////////////////

        this._m_wIcon = _refObj.icon;
        this._m_sName = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_refObj.name);

        // adfrom1 is the raw ref value on Android or for one specific package name; otherwise it
        // gets an OS-name prefix, "<OS>_<adfrom>". GUEST then overrides all of these with a fixed
        // value.
        if (WCGSingleton<WCGSDKDataMgr>.instance.deviceOSTye == EWCGDeviceOSType.Android)
        {
            this._m_sAdfrom1 = _refObj.adfrom;
        }
        else if (WCGSingleton<WCGSDKDataMgr>.instance.packageName == "com.warclashty.xianyu")
        {
            this._m_sAdfrom1 = _refObj.adfrom;
        }
        else
        {
            this._m_sAdfrom1 = string.Format("{0}_{1}", WCGSingleton<WCGSDKDataMgr>.instance.deviceOSTye.ToString(), _refObj.adfrom);
        }

        if(_loginType==EWCGAppLoginPlatformType.GUEST)
        {
            this._m_sAdfrom1 = "guest";
        }

        // adfrom2 always carries channel, OS and the raw adfrom. For example, channel c1 on
        // Android with adfrom x gives "c1_Android_x".
        this._m_sAdfrom2 = string.Format("{0}_{1}_{2}", WCGSingleton<WCGSDKDataMgr>.instance.channel, WCGSingleton<WCGSDKDataMgr>.instance.deviceOSTye.ToString(), _refObj.adfrom);
        this._m_eLoginType = _loginType;
        this._m_bIsUseGameTokenAutoLogin = _refObj.isUseGameTokenAutoLogin;

        // Plain concatenation, so userSignUrl and sign_address must supply any slash between them.
        this._m_sLoginSignUrl = string.Format("{0}{1}", WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.userSignUrl, _refObj.sign_address);

        this._m_sCheckBindSignAddress = "/Source/index/type/305";
        // Only GUEST gets a check-bind URL; other types leave chechBindSignUrl null.
        if (_loginType == EWCGAppLoginPlatformType.GUEST)
        {
            this._m_sCheckBindSignUrl = string.Format("{0}{1}", WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.userSignUrl, _m_sCheckBindSignAddress);
        }

        return true;
    }
}
