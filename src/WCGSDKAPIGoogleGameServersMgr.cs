/// <summary>
/// Maps leaderboard and achievement types to fixed Google leaderboard id strings, and wraps Google
/// Play achievements and leaderboards behind four flags. initSDK acts only when the current login
/// is Google and starts two separate chains, an enable query per feature and, only on true, an init
/// request, each answer stored in its flag. Every show, unlock or submit call checks the Google
/// login and both flags of its feature, and otherwise returns silently. The constructor subscribes
/// to player parameter changes so a new GRADES value is submitted to the grade leaderboard;
/// clearAll resets the flags but keeps that subscription.
/// </summary>
public class GoogleLeaderboardConfig
{
    /// <summary>
    /// 获取Google奖杯id
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public static string GetGoogleLeaderboardId(EWCGGoogleLeaderboardType _type)
    {
        // Only the four listed leaderboard types have ids; any other value falls through to null.
        switch (_type)
        {
            case EWCGGoogleLeaderboardType.GOOGLE_LEADERVOARD_GRADE:
                return "CggI9ay0ngEQAhAB";
            case EWCGGoogleLeaderboardType.GOOGLE_LEADERVOARD_EFL:
                return "CggI9ay0ngEQAhA4";
            case EWCGGoogleLeaderboardType.GOOGLE_LEADERVOARD_ORC:
                return "CggI9ay0ngEQAhA5";
            case EWCGGoogleLeaderboardType.GOOGLE_LEADERVOARD_DEATH:
                return "CggI9ay0ngEQAhA6";
        }
        return null;
    }

    /// <summary>
    /// 获取Google奖杯id
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public static string GetGoogleLeaderboardId(EWCGAchieveType _type)
    {
        // Achievement types reuse leaderboard ids: NE maps to EFL, ORC to ORC and UD to DEATH; any
        // other type yields null.
        switch (_type)
        {
            case EWCGAchieveType.NE:
                return GetGoogleLeaderboardId(EWCGGoogleLeaderboardType.GOOGLE_LEADERVOARD_EFL);
            case EWCGAchieveType.ORC:
                return GetGoogleLeaderboardId(EWCGGoogleLeaderboardType.GOOGLE_LEADERVOARD_ORC);
            case EWCGAchieveType.UD:
                return GetGoogleLeaderboardId(EWCGGoogleLeaderboardType.GOOGLE_LEADERVOARD_DEATH);
        }
        return null;
    }
}

/// <summary>
/// Google Play游戏服务管理器
/// </summary>
public class WCGSDKAPIGoogleGameServersMgr : WCGSingleton<WCGSDKAPIGoogleGameServersMgr>
{
    /// <summary>
    /// 段位奖杯id
    /// </summary>
    private string gradeGoogleLeaderboardId = GoogleLeaderboardConfig.GetGoogleLeaderboardId(EWCGGoogleLeaderboardType.GOOGLE_LEADERVOARD_GRADE);

    private bool _m_bIsEnableGoogleAchievements;// 是否启用Google成就

    public bool isEnableGoogleAchievements
    {
        get
        {
            return _m_bIsEnableGoogleAchievements;
        }
    }
    
    private bool _m_bIsEnableGoogleLeaderboards;// 是否启用Google奖杯

    public bool isEnableGoogleLeaderboards
    {
        get
        {
            return _m_bIsEnableGoogleLeaderboards;
        }
    }

    private bool _m_bIsInitGoogleAchievements;// 是否初始化Google成就

    public bool isInitGoogleAchievements
    {
        get
        {
            return _m_bIsInitGoogleAchievements;
        }
    }
    private bool _m_bIsInitGoogleLeaderboards;// 是否初始化Google奖杯

    public bool isInitGoogleLeaderboards
    {
        get
        {
            return _m_bIsInitGoogleLeaderboards;
        }
    }

    #region 构造函数

    public WCGSDKAPIGoogleGameServersMgr()
    {
        // Registered once per singleton instance; clearAll does not remove this handler.
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onPlayerInfoChg);
    }

    #endregion

    #region 公有方法

    /// <summary>
    /// 初始化SDK
    /// </summary>
    public void initSDK()
    {
        // On a non-Google login no request is made and all four flags keep their values.
        if (EWCGAppLoginPlatformType.GOOGLE != WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType)
        {
            return;
        }

        // 请求是否启用Google成就
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.reqIsEnableGoogleAchievements(
            (isEnable) =>
            {
                // The enable flag is stored before init runs, so isEnableGoogleAchievements can be
                // true while isInitGoogleAchievements is still false.
                _m_bIsEnableGoogleAchievements = isEnable;

                if (isEnable)
                {
                    WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.reqInitGoogleAchievements(
                        (isInitSuc) =>
                        {
                            _m_bIsInitGoogleAchievements = isInitSuc;
                        }
                    );
                }
            }
        );

        // 请求是否启用Google奖杯
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.reqIsEnableGoogleLeaderboards(
            (isEnable) =>
            {
                // This chain does not wait for the achievements chain; each sets only its own two
                // flags.
                _m_bIsEnableGoogleLeaderboards = isEnable;

                // 启用则初始化
                if (isEnable)
                {
                    WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.reqInitGoogleLeaderboards(
                        (isInitSuc) =>
                        {
                            _m_bIsInitGoogleLeaderboards = isInitSuc;
                        }
                    );
                }
            }
        );
    }

    /// <summary>
    /// 清除所有
    /// </summary>
    public void clearAll()
    {
        // With all flags false, every show, unlock and submit call returns early until initSDK
        // runs again and both replies come back true.
        _m_bIsEnableGoogleAchievements = false;
        _m_bIsEnableGoogleLeaderboards = false;
        _m_bIsInitGoogleAchievements = false;
        _m_bIsInitGoogleLeaderboards = false;
    }

    /// <summary>
    /// 显示Google成就
    /// </summary>
    public void showGoogleAchievements()
    {
        if (EWCGAppLoginPlatformType.GOOGLE != WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType)
        {
            return;
        }

        // Both enable and init must be true; e.g. enabled but with init failed, the method still
        // returns without a request.
        if (!_m_bIsEnableGoogleAchievements || !_m_bIsInitGoogleAchievements)
        {
            return;
        }

        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.reqShowGoogleAchievements(null);
    }

    /// <summary>
    /// 显示Google奖杯界面
    /// </summary>
    /// <param name="_leaderboardId"></param>
    public void showGoogleLeaderboards(string _leaderboardId)
    {
        if (EWCGAppLoginPlatformType.GOOGLE != WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType)
        {
            return;
        }

        // Same two-flag gate for leaderboards; the id is passed through as given, including null
        // from GoogleLeaderboardConfig.
        if (!_m_bIsInitGoogleLeaderboards || !_m_bIsEnableGoogleLeaderboards)
        {
            return;
        }

        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.reqShowGoogleLeaderboards(_leaderboardId, null);
    }

    /// <summary>
    /// 解锁Google成就
    /// </summary>
    /// <param name="_googleAchievementsId"></param>
    public void unlockGoogleAchievements(string _googleAchievementsId)
    {
        if (EWCGAppLoginPlatformType.GOOGLE != WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType)
        {
            return;
        }

        // Unlocking uses the achievement flags, not the leaderboard ones.
        if (!_m_bIsEnableGoogleAchievements || !_m_bIsInitGoogleAchievements)
        {
            return;
        }

        // 请求解锁Google成就
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.reqUnlockGoogleAchievements(_googleAchievementsId, null);
    }

    /// <summary>
    /// 上传分数到Google奖杯表
    /// </summary>
    /// <param name="_leaderboardId"></param>
    /// <param name="_score"></param>
    public void submitScoreGoogleLeaderboards(string _leaderboardId, string _score)
    {

        if (EWCGAppLoginPlatformType.GOOGLE != WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType)
        {
            return;
        }

        // The score goes to the request as text, exactly as the caller formatted it.
        if (!_m_bIsInitGoogleLeaderboards || !_m_bIsEnableGoogleLeaderboards)
        {
            return;
        }

        // 请求上传分数
        WCGSingleton<WCGSDKMainId009ProtocolMgr>.instance.reqSubmitScoreGoogleLeaderboards(_leaderboardId, _score, null);
    }

    #endregion

    #region 私有方法

    /// <summary>
    /// 玩家参数变化
    /// </summary>
    /// <param name="_objs"></param>
    private void _onPlayerInfoChg(params object[] _objs)
    {
        // Expects exactly three arguments: index 1 is the changed parameter type and index 2 its
        // new value; any other shape is ignored.
        if (null == _objs || _objs.Length != 3)
        {
            return;
        }

        EWCGPlayerParam type = (EWCGPlayerParam)_objs[1];
        // Only grade changes are submitted; e.g. GRADES with 1500 sends "1500" to the grade
        // leaderboard, still subject to the login and flag checks. Unboxing to long needs a boxed
        // long exactly; a boxed int would throw InvalidCastException.
        if (type == EWCGPlayerParam.GRADES)
        {
            // The player manager sends the new value as a long.
            long value = (long)_objs[2];
            // 上传成绩到Google奖杯表
            submitScoreGoogleLeaderboards(gradeGoogleLeaderboardId, value.ToString());
        }
    }

    #endregion
}
