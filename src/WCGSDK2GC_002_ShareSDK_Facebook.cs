/// <summary>
/// Turns native SDK replies for sharing (008), Google Play games (009) and AIHelp (010) requests
/// into calls on the matching WCGSDKMainId00xProtocolMgr singleton. Each dealer implements onFail
/// and onSuc and makes exactly one manager call per reply. onFail ignores the error code and text
/// and reports a negative result. onSuc either reports success outright or first maps the JSON
/// reply with LitJson onto a small WCGSDKReturn_ class with public int fields, treating a flag as
/// true only when it equals 1 and sending the failure values when mapping yields null.
/// </summary>
public class WCGSDK2GC_008_001_RetIsEnableShare : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_008_001_RetIsEnableShare()
    {

    }
    /// <summary>
    /// The error code and message are dropped; the manager only learns that sharing is not enabled.
    /// </summary>
    public void onFail(int _errCode, string _res)
    {
        WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.retIsEnableShare(false);
    }
    public void onSuc(string _res)
    {
        // The reply is expected to carry an isEnable field; e.g. {"isEnable":1} reports true,
        // while 0 or 2 reports false.
        WCGSDKReturn_IsEnableShare retObj = LitJson.JsonMapper.ToObject<WCGSDKReturn_IsEnableShare>(_res);
        // A null mapping is treated as disabled rather than passed on.
        if (retObj != null)
        {
            WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.retIsEnableShare(retObj.isEnable == 1);
        }
        else
        {
            WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.retIsEnableShare(false);
        }
    }
}
/// <summary>
/// Deserialisation target for the 008_001 reply; LitJson fills the public field by its name.
/// </summary>
public class WCGSDKReturn_IsEnableShare
{
    public int isEnable;
}


/// <summary>
/// Initialisation outcome is a plain flag: onSuc reports true without reading _res, and onFail
/// reports false.
/// </summary>
public class WCGSDK2GC_008_002_RetInitShareSDK : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_008_002_RetInitShareSDK()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.retInitShareSDK(false);
    }
    public void onSuc(string _res)
    {
        WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.retInitShareSDK(true);
    }
}

/// <summary>
/// The share result reaches the manager as a bare success flag; neither error details nor reply
/// text are forwarded.
/// </summary>
public class WCGSDK2GC_008_003_RetShare : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_008_003_RetShare()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.retShare(false);
    }
    public void onSuc(string _res)
    {
        WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.retShare(true);
    }
}

/// <summary>
/// Reports how many share platforms the SDK offers, together with a success flag.
/// </summary>
public class WCGSDK2GC_008_004_RetSharePlatformNum : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_008_004_RetSharePlatformNum()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        // Failure sends a count of 0 with false, so the manager gets the same two arguments it
        // gets on success.
        WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.retSharePlatformNum(false, 0);
    }
    public void onSuc(string _res)
    {
        // e.g. {"sharePlatformNum":3} reports (true, 3).
        WCGSDKReturn_SharePlatformNum retObj = LitJson.JsonMapper.ToObject<WCGSDKReturn_SharePlatformNum>(_res);
        if (retObj != null)
        {
            // The count is passed on as mapped with no range check, so 0 or a negative value still
            // arrives with success true.
            WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.retSharePlatformNum(true, retObj.sharePlatformNum);
        }
        else
        {
            WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.retSharePlatformNum(false, 0);
        }
    }
}
public class WCGSDKReturn_SharePlatformNum
{
    public int sharePlatformNum;
}


/// <summary>
/// Reports the platform type found at one index of the share platform list.
/// </summary>
public class WCGSDK2GC_008_005_RetSharePlatformTypeByIndex : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_008_005_RetSharePlatformTypeByIndex()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        // Failure sends index 0 and type 0, the same values as a null mapping, so only the false
        // flag tells them apart from a real entry at index 0.
        WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.retSharePlatformTypeByIndex(false, 0, 0);
    }
    public void onSuc(string _res)
    {
        WCGSDKReturn_IsSharePlatformTypeByIndex retObj = LitJson.JsonMapper.ToObject<WCGSDKReturn_IsSharePlatformTypeByIndex>(_res);
        if (retObj != null)
        {
            // The index comes from the reply itself, not from any request state kept here.
            WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.retSharePlatformTypeByIndex(true, retObj.index, retObj.sharePlatformType);
        }
        else
        {
            WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.retSharePlatformTypeByIndex(false, 0, 0);
        }
    }
}
/// <summary>
/// Reply shape for 008_005, carrying an index and a platform type as integers.
/// </summary>
public class WCGSDKReturn_IsSharePlatformTypeByIndex
{
    public int index;
    public int sharePlatformType;
}


/// <summary>
/// Share-by-platform outcome is a plain flag; the platform type is not echoed back.
/// </summary>
public class WCGSDK2GC_008_006_RetShareByPlatformType : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_008_006_RetShareByPlatformType()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.retShareByPlatformType(false);
    }
    public void onSuc(string _res)
    {
        WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.retShareByPlatformType(true);
    }
}


/// <summary>
/// Reports two flags: whether the query worked, and whether the game share bar should be shown.
/// </summary>
public class WCGSDK2GC_008_007_RetIsShowGameShareBar : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_008_007_RetIsShowGameShareBar()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        // Failure sends false for both the query and the show flag.
        WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.retIsShowGameShareBar(false,false);
    }
    public void onSuc(string _res)
    {
        WCGSDKReturn_IsShowGameShareBar retObj = LitJson.JsonMapper.ToObject<WCGSDKReturn_IsShowGameShareBar>(_res);
        if (retObj != null)
        {
            // The query succeeded, so the first argument is true even when isShow is 0; only
            // isShow == 1 gives true for showing.
            WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.retIsShowGameShareBar(true,retObj.isShow == 1);
        }
        else
        {
            WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.retIsShowGameShareBar(false,false);
        }
    }
}
public class WCGSDKReturn_IsShowGameShareBar
{
    public int isShow;
}

/// <summary>
/// Google achievements enable check, using the same 1-means-true rule as the share enable check.
/// </summary>
public class WCGSDK2GC_009_001_RetIsEnableGoogleAchievements : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_009_001_RetIsEnableGoogleAchievements()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.retIsEnableGoogleAchievements(false);
    }
    public void onSuc(string _res)
    {
        // e.g. {"isEnable":1} reports true; any other value or a null mapping reports false.
        WCGSDKReturn_IsEnableGoogleAchievements retObj = LitJson.JsonMapper.ToObject<WCGSDKReturn_IsEnableGoogleAchievements>(_res);
        if (retObj != null)
        {
            WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.retIsEnableGoogleAchievements(retObj.isEnable == 1);
        }
        else
        {
            WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.retIsEnableGoogleAchievements(false);
        }
    }
}
public class WCGSDKReturn_IsEnableGoogleAchievements
{
    public int isEnable;
}
/// <summary>
/// Achievements initialisation outcome as a plain flag; _res is not read.
/// </summary>
public class WCGSDK2GC_009_002_RetInitGoogleAchievements : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_009_002_RetInitGoogleAchievements()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.retInitGoogleAchievements(false);
    }
    public void onSuc(string _res)
    {
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.retInitGoogleAchievements(true);
    }
}
public class WCGSDK2GC_009_003_RetShowGoogleAchievements : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_009_003_RetShowGoogleAchievements()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.retShowGoogleAchievements(false);
    }
    public void onSuc(string _res)
    {
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.retShowGoogleAchievements(true);
    }
}

/// <summary>
/// Unlock outcome only; the achievement id is not returned in the callback.
/// </summary>
public class WCGSDK2GC_009_004_RetUnlockGoogleAchievements : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_009_004_RetUnlockGoogleAchievements()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.retUnlockGoogleAchievements(false);
    }
    public void onSuc(string _res)
    {
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.retUnlockGoogleAchievements(true);
    }
}
/// <summary>
/// Unlike 009_001, this enable check does not parse _res; any success reports leaderboards as
/// enabled.
/// </summary>
public class WCGSDK2GC_009_005_RetIsEnableGoogleLeaderboards : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_009_005_RetIsEnableGoogleLeaderboards()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.retIsEnableGoogleLeaderboards(false);
    }
    public void onSuc(string _res)
    {
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.retIsEnableGoogleLeaderboards(true);
    }
}
public class WCGSDK2GC_009_006_RetInitGoogleLeaderboards : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_009_006_RetInitGoogleLeaderboards()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.retInitGoogleLeaderboards(false);
    }
    public void onSuc(string _res)
    {
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.retInitGoogleLeaderboards(true);
    }
}
public class WCGSDK2GC_009_007_RetShowGoogleLeaderboards : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_009_007_RetShowGoogleLeaderboards()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.retShowGoogleLeaderboards(false);
    }
    public void onSuc(string _res)
    {
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.retShowGoogleLeaderboards(true);
    }
}
/// <summary>
/// Score submission reports only a flag; the submitted score is not echoed back.
/// </summary>
public class WCGSDK2GC_009_008_RetSubmitScoreGoogleLeaderboards : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_009_008_RetSubmitScoreGoogleLeaderboards()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.retSubmitScoreGoogleLeaderboards(false);
    }
    public void onSuc(string _res)
    {
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.retSubmitScoreGoogleLeaderboards(true);
    }
}
/// <summary>
/// AIHelp enable check with the same 1-means-true rule.
/// </summary>
public class WCGSDK2GC_010_001_RetIsEnableAIHelp : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_010_001_RetIsEnableAIHelp()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.retIsEnableAIHelp(false);
    }
    public void onSuc(string _res)
    {
        // e.g. {"isEnable":1} reports true; 0, any other value or a null mapping reports false.
        WCGSDKReturn_IsEnableAIHelp retObj = LitJson.JsonMapper.ToObject<WCGSDKReturn_IsEnableAIHelp>(_res);
        if (retObj != null)
        {
            WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.retIsEnableAIHelp(retObj.isEnable == 1);
        }
        else
        {
            WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.retIsEnableAIHelp(false);
        }
    }
}
public class WCGSDKReturn_IsEnableAIHelp
{
    public int isEnable;
}


/// <summary>
/// AIHelp SDK initialisation outcome as a plain flag.
/// </summary>
public class WCGSDK2GC_010_002_RetInitAIHelpSDK : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_010_002_RetInitAIHelpSDK()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.retInitAIHelpSDK(false);
    }
    public void onSuc(string _res)
    {
        WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.retInitAIHelpSDK(true);
    }
}
/// <summary>
/// Elva, ElvaOP, FAQ and user-info replies below all follow one pattern: success true, failure
/// false, reply text unused.
/// </summary>
public class WCGSDK2GC_010_003_RetShowElva : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_010_003_RetShowElva()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.retShowElva(false);
    }
    public void onSuc(string _res)
    {
        WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.retShowElva(true);
    }
}
public class WCGSDK2GC_010_004_RetShowElvaOP : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_010_004_RetShowElvaOP()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.retShowElvaOP(false);
    }
    public void onSuc(string _res)
    {
        WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.retShowElvaOP(true);
    }
}
public class WCGSDK2GC_010_005_RetShowFAQs : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_010_005_RetShowFAQs()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.retShowFAQs(false);
    }
    public void onSuc(string _res)
    {
        WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.retShowFAQs(true);
    }
}
public class WCGSDK2GC_010_006_RetSetUserInfo : _IWCGSDKCallbackDealer
{

    public WCGSDK2GC_010_006_RetSetUserInfo()
    {

    }
    public void onFail(int _errCode, string _res)
    {
        WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.retSetUserInfo(false);
    }
    public void onSuc(string _res)
    {
        WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.retSetUserInfo(true);
    }
}
