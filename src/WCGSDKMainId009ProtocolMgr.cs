// 与SDK通信的ADMFC协议请求管理器
public class WCGSDKMainId009ProtocolMgr : WCGSingleton< WCGSDKMainId009ProtocolMgr >
{
    /// <summary>
    /// Each feature pairs one pending-callback field with a req method and a ret method. The req
    /// method stores the callback and sends a request under main id 9, and the ret method delivers
    /// the SDK's answer. Only one callback per feature is held, so a second request made before the
    /// reply replaces the first callback, which is then never called from here.
    /// </summary>
    System.Action< bool >               _m_dIsEnableGoogleAchievements;             // 请求是否启用谷歌成就的回调    
    public void                         reqIsEnableGoogleAchievements(System.Action<bool> _callback)
    {
        _m_dIsEnableGoogleAchievements = _callback;
        // This request carries no payload, so null is passed as the data argument; sub id 1
        // matches the reply protocol type created here.
        WCGSDK2GC_009_001_RetIsEnableGoogleAchievements    _protocol = new WCGSDK2GC_009_001_RetIsEnableGoogleAchievements();
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(9, 1, _protocol, null);
    }
    public void                         retIsEnableGoogleAchievements(bool _isEnable)
    {
        if (_m_dIsEnableGoogleAchievements != null)
            _m_dIsEnableGoogleAchievements(_isEnable);
        // Cleared after invoking, so a repeated reply finds null and does nothing, and the next
        // request starts with no leftover callback; every ret method below follows the same
        // pattern.
        _m_dIsEnableGoogleAchievements = null;
    }
    System.Action< bool >               _m_dInitGoogleAchievements;             // 请求初始化谷歌成就SDK的回调
    public void                         reqInitGoogleAchievements(System.Action<bool> _callback)
    {
        _m_dInitGoogleAchievements = _callback;
        WCGSDK2GC_009_002_RetInitGoogleAchievements protocol = new WCGSDK2GC_009_002_RetInitGoogleAchievements();
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(9, 2, protocol, null);
    }
    public void                         retInitGoogleAchievements(bool _isInitSuc)
    {
        if (_m_dInitGoogleAchievements != null)
            _m_dInitGoogleAchievements(_isInitSuc);
        _m_dInitGoogleAchievements = null;
    }
    System.Action< bool >               _m_dShowGoogleAchievements;             // 请求显示谷歌成就SDK的回调
    public void                         reqShowGoogleAchievements(System.Action<bool> _callback)
    {
        _m_dShowGoogleAchievements = _callback;
        WCGSDK2GC_009_003_RetShowGoogleAchievements protocol = new WCGSDK2GC_009_003_RetShowGoogleAchievements();
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(9, 3, protocol, null);
    }
    public void                         retShowGoogleAchievements(bool _isSuc)
    {
        if (_m_dShowGoogleAchievements != null)
            _m_dShowGoogleAchievements(_isSuc);
        _m_dShowGoogleAchievements = null;
    }
    System.Action< bool >               _m_dUnlockGoogleAchievements;           // 请求解锁谷歌成就的回调
    public void                         reqUnlockGoogleAchievements(string _googleAchievementsId, System.Action<bool> _callback)
    {
        // A null or empty achievement id ends the call before the callback is stored. In that case
        // nothing is sent, _callback is not invoked, and any earlier pending unlock callback stays
        // in place.
        if (string.IsNullOrEmpty( _googleAchievementsId ))
        {
            return;
        }

        _m_dUnlockGoogleAchievements = _callback;
        WCGSDK2GC_009_004_RetUnlockGoogleAchievements protocol = new WCGSDK2GC_009_004_RetUnlockGoogleAchievements();
        // Unlock is the only request in this class whose argument is checked before sending; the
        // id is packed by the matching request type's makeData and sent under sub id 4.
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(9, 4, protocol, WCGGC2SDK_009_004_ReqUnlockGoogleAchievements.makeData(_googleAchievementsId));
    }
    public void                         retUnlockGoogleAchievements(bool _isSuc)
    {
        if (_m_dUnlockGoogleAchievements != null)
            _m_dUnlockGoogleAchievements(_isSuc);
        _m_dUnlockGoogleAchievements = null;
    }
    System.Action< bool >               _m_dIsEnableGoogleLeaderboards;         // 请求是否启用谷歌排行榜的回调    
    public void                         reqIsEnableGoogleLeaderboards(System.Action<bool> _callback)
    {
        _m_dIsEnableGoogleLeaderboards = _callback;
        WCGSDK2GC_009_005_RetIsEnableGoogleLeaderboards protocol = new WCGSDK2GC_009_005_RetIsEnableGoogleLeaderboards();
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(9, 5, protocol, null);
    }
    public void                         retIsEnableGoogleLeaderboards(bool _isEnable)
    {
        if (_m_dIsEnableGoogleLeaderboards != null)
            _m_dIsEnableGoogleLeaderboards(_isEnable);
        _m_dIsEnableGoogleLeaderboards = null;
    }
    System.Action< bool >               _m_dInitGoogleLeaderboards;             // 请求初始化谷歌排行榜SDK的回调
    public void                         reqInitGoogleLeaderboards(System.Action<bool> _callback)
    {
        _m_dInitGoogleLeaderboards = _callback;
        WCGSDK2GC_009_006_RetInitGoogleLeaderboards protocol = new WCGSDK2GC_009_006_RetInitGoogleLeaderboards();
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(9, 6, protocol, null);
    }
    public void                         retInitGoogleLeaderboards(bool _isInitSuc)
    {
        if (_m_dInitGoogleLeaderboards != null)
            _m_dInitGoogleLeaderboards(_isInitSuc);
        _m_dInitGoogleLeaderboards = null;
    }
    System.Action< bool >               _m_dShowGoogleLeaderboards;             // 请求显示谷歌排行榜SDK的回调
    public void                         reqShowGoogleLeaderboards(string _leaderboardId, System.Action<bool> _callback)
    {
        // The leaderboard id is handed to makeData as given, including null or empty values, and
        // sent under sub id 7.
        _m_dShowGoogleLeaderboards = _callback;
        WCGSDK2GC_009_007_RetShowGoogleLeaderboards protocol = new WCGSDK2GC_009_007_RetShowGoogleLeaderboards();
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(9, 7, protocol, WCGGC2SDK_009_007_ReqShowGoogleLeaderboards.makeData(_leaderboardId));
    }
    public void                         retShowGoogleLeaderboards(bool _isSuc)
    {
        if (_m_dShowGoogleLeaderboards != null)
            _m_dShowGoogleLeaderboards(_isSuc);
        _m_dShowGoogleLeaderboards = null;
    }
    System.Action< bool >               _m_dSubmitScoreGoogleLeaderboards;      // 请求提交谷歌排行榜分数的回调
    public void                         reqSubmitScoreGoogleLeaderboards(string _leaderboardId, string _score, System.Action<bool> _callback)
    {
        // The score is taken as a string and packed together with the leaderboard id by makeData
        // under sub id 8, so its numeric format is whatever the caller supplies.
        _m_dSubmitScoreGoogleLeaderboards = _callback;
        WCGSDK2GC_009_008_RetSubmitScoreGoogleLeaderboards protocol = new WCGSDK2GC_009_008_RetSubmitScoreGoogleLeaderboards();
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(9, 8, protocol, WCGGC2SDK_009_008_ReqSubmitScoreGoogleLeaderboards.makeData(_leaderboardId, _score));
    }
    public void                         retSubmitScoreGoogleLeaderboards(bool _isSuc)
    {
        if (_m_dSubmitScoreGoogleLeaderboards != null)
            _m_dSubmitScoreGoogleLeaderboards(_isSuc);
        _m_dSubmitScoreGoogleLeaderboards = null;
    }
}
