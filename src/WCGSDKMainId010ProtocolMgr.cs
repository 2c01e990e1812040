// 与SDK通信的ADMFC协议请求管理器
public class WCGSDKMainId010ProtocolMgr : WCGSingleton< WCGSDKMainId010ProtocolMgr>
{
    /// <summary>
    /// Set only from the init reply and never reset here. After a successful initialisation it lets
    /// reqInitAIHelpSDK skip the SDK round trip.
    /// </summary>
    bool _m_bIsInitSuc;
    /// <summary>
    /// Starts uninitialised, so the first init request always reaches the SDK.
    /// </summary>
    public WCGSDKMainId010ProtocolMgr()
    {
        _m_bIsInitSuc = false;
    }

    System.Action< bool >   _m_dIsEnableAIHelp;          // 请求是否启用AIHelp
    public void             reqIsEnableAIHelp(System.Action< bool> _callback)
    {
        _m_dIsEnableAIHelp = _callback;
        // This request has no payload; like the other requests under main id 10, it replaces any
        // callback still waiting for a reply.
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(10, 1, new WCGSDK2GC_010_001_RetIsEnableAIHelp(), null);
    }
    public void retIsEnableAIHelp(bool _isEnable)
    {
        if (_m_dIsEnableAIHelp != null)
        {
            _m_dIsEnableAIHelp(_isEnable);
        }

        _m_dIsEnableAIHelp = null;
    }

    System.Action<bool>     _m_dInitAIHelpSDK;          // 请求初始化AIHelp的回调
    public void             reqInitAIHelpSDK( System.Action< bool > _callback)
    {
        // After a successful init, the callback is answered at once with true, without storing it
        // or contacting the SDK, and a null callback is tolerated. If the last reply was false,
        // the flag stays false and this call asks the SDK again.
        if(_m_bIsInitSuc)
        {
            if (_callback != null)
                _callback(true);
            return;
        }

        _m_dInitAIHelpSDK = _callback;
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(10, 2, new WCGSDK2GC_010_002_RetInitAIHelpSDK(), null);
    }
    public void retInitAIHelpSDK(bool _isInitSuc)
    {
        // The flag is written before the callback runs, so a callback that calls reqInitAIHelpSDK
        // again already sees the new state.
        _m_bIsInitSuc = _isInitSuc;
        if (_m_dInitAIHelpSDK != null)
        {
            _m_dInitAIHelpSDK(_isInitSuc);
        }
    
        _m_dInitAIHelpSDK = null;
    }

    System.Action< bool >   _m_dSetUserInfo;            // 请求上传角色信息的回调
    public void             reqSetUserInfo(string _userName, string _uid, string _serverId, System.Action<bool> _callback)
    {
        _m_dSetUserInfo = _callback;
        // Sub ids here do not follow declaration order: set-user-info uses 6, show Elva 3, show
        // Elva OP 4 and FAQs 5. Each payload's makeData receives its arguments in the order the
        // req method takes them.
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(10, 6, new WCGSDK2GC_010_006_RetSetUserInfo(), WCGGC2SDK_010_006_ReqSetUserInfo.makeData(_userName, _uid, _serverId));
    }
    public void retSetUserInfo(bool _isSuc)
    {
        if (_m_dSetUserInfo != null)
        {
            _m_dSetUserInfo(_isSuc);
        }
        
        _m_dSetUserInfo = null;
    }

    System.Action< bool >   _m_dShowElva;                // 请求显示AIHelp的回调
    public void             reqShowElva(string _userName, string _uid, string _serverId, string _isShowConversation, System.Action<bool> _callback)
    {
        _m_dShowElva = _callback;
        // _isShowConversation is passed as a string and forwarded unchanged to makeData together
        // with the user name, uid and server id.
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(10, 3, new WCGSDK2GC_010_003_RetShowElva(), WCGGC2SDK_010_003_ReqShowElva.makeData(_userName, _uid, _serverId, _isShowConversation));
    }
    public void retShowElva(bool _isSuc)
    {
        if (_m_dShowElva != null)
        {
            _m_dShowElva(_isSuc);
        }
        
        _m_dShowElva = null;
    }

    System.Action< bool >   _m_dShowElvaOP;             // 请求显示AIHelpOP的回调
    public void             reqShowElvaOP(string _userName, string _uid, string _serverId, string _isShowConversation, System.Action<bool> _callback)
    {
        _m_dShowElvaOP = _callback;
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(10, 4, new WCGSDK2GC_010_004_RetShowElvaOP(), WCGGC2SDK_010_004_ReqShowElvaOP.makeData(_userName, _uid, _serverId, _isShowConversation));
    }
    public void retShowElvaOP(bool _isSuc)
    {
        if (_m_dShowElvaOP != null)
        {
            _m_dShowElvaOP(_isSuc);
        }
        
        _m_dShowElvaOP = null;
    }
    System.Action< bool >   _m_dShowFAQs;               // 请求显示 FAQs的回调
    public void             reqShowFAQs(System.Action< bool> _callback)
    {
        _m_dShowFAQs = _callback;
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(10, 5, new WCGSDK2GC_010_005_RetShowFAQs(), null);
    }
    public void retShowFAQs(bool _isSuc)
    {
        if (_m_dShowFAQs != null)
        {
            _m_dShowFAQs(_isSuc);
        }
        _m_dShowFAQs = null;
    }
}
