/// <summary>
/// Gates AIHelp features on a flag that init sets only through a two-step chain: ask whether AIHelp
/// is enabled, and only on true ask the SDK to initialise, storing that result. setUserInfo and
/// showElva log a warning and do nothing until the flag is true. Once enabled they send the
/// player's name, the UID as text and the login server id, passing null as the callback.
/// </summary>
public class WCGSDKAPIAIHelpMgr : WCGSingleton<WCGSDKAPIAIHelpMgr>
{
    private bool _m_bIsEnable;// 是否启用

    #region 构造函数

    public WCGSDKAPIAIHelpMgr()
    {
        _m_bIsEnable = false;
    }

    #endregion

    #region 公有属性

    public bool IsEnable
    {
        get
        {
            return _m_bIsEnable;
        }
    }

    #endregion

    #region 公有方法

    /// <summary>
    /// 初始化
    /// </summary>
    public void init()
    {
        WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.reqIsEnableAIHelp(
            (isEnable)=> 
            {
                // When AIHelp is disabled no init request goes out and _m_bIsEnable keeps its
                // current value.
                if (isEnable)
                {
                    WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.reqInitAIHelpSDK(
                        (isInitSuc)=> 
                        {
                            // Taken from the init result, so a failed init after an earlier
                            // success turns the features off again.
                            _m_bIsEnable = isInitSuc;
                        }
                    );
                }
            }
        );
    }

    /// <summary>
    /// 设置用户信息
    /// </summary>
    public void setUserInfo()
    {
        if(!_m_bIsEnable)
        {
            UnityEngine.Debug.LogWarning("AIHelp功能未启用");
            return;
        }

        WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.reqSetUserInfo(
            WCGSingleton<WCGPlayerMgr>.instance.playerInfo.PlayerName,
            WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString(),
            WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverId,
            null);
    }

    /// <summary>
    /// 显示Elva
    /// </summary>
    /// <param name="_isShowConversation"></param>
    public void showElva(bool _isShowConversation)
    {
        if (!_m_bIsEnable)
        {
            UnityEngine.Debug.LogWarning("AIHelp功能未启用");
            return;
        }

        // The conversation option travels as the string "1" for true or "0" for false.
        WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.reqShowElva(
            WCGSingleton<WCGPlayerMgr>.instance.playerInfo.PlayerName,
            WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString(),
            WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverId,
            _isShowConversation?"1":"0",
            null
            );
    }

    #endregion
}
