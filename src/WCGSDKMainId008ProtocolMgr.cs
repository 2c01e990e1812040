/*
 * Handles sharing on main id 8: asking whether sharing is enabled, initialising the share
 * platform, sharing content in general or to a chosen platform, listing platforms, and asking
 * whether the game share bar is shown. Each request stores its caller's callback in its own field
 * by plain assignment, so a newer request replaces any callback still waiting. The matching ret
 * method calls that callback with the reply values and clears it, whether or not the reply
 * succeeded. Initialisation also records success in _m_bIsInitSuc, so later init requests answer
 * without going to the SDK.
 */
using System;

public class WCGSDKMainId008ProtocolMgr : WCGSingleton<WCGSDKMainId008ProtocolMgr>
{
    public WCGSDKMainId008ProtocolMgr()
    {
        // Starts as not initialised, so the first reqInitShareSDK always contacts the SDK.
        _m_bIsInitSuc = false;
    }

    #region sdk分享
    #region 请求SDK服务器是否启用了分享功能
    private Action<bool> _m_dIsEnableShare;
    public void reqIsEnableShare(Action<bool> _callback)
    {
        // Assignment rather than +=, so only the most recent caller is answered.
        _m_dIsEnableShare = _callback;
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(8, 1, new WCGSDK2GC_008_001_RetIsEnableShare(), null);
    }

    /// <summary>
    /// 返回SDK服务器是否启用了分享功能
    /// </summary>
    /// <param name="_isEnable"></param>
    public void retIsEnableShare(bool _isEnable)
    {
        if (_m_dIsEnableShare != null)
        {
            _m_dIsEnableShare(_isEnable);
        }
        // Cleared even when no callback was stored, so a second reply never reaches an old caller.
        _m_dIsEnableShare = null;
    }
    #endregion

    #region 初始化SDK分享平台
    private bool _m_bIsInitSuc;
    private Action<bool> _m_dInitShateSDK;
    public void reqInitShareSDK(Action<bool> _callback)
    {
        // After one successful init reply, later calls get true at once and send nothing. A false
        // reply leaves this flag false, so the next call asks the SDK again.
        if (_m_bIsInitSuc)
        {
            if (_callback != null)
            {
                _callback(true);
            }
            return;
        }
        _m_dInitShateSDK = _callback;
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(8, 2, new WCGSDK2GC_008_002_RetInitShareSDK(), null);
    }

    /// <summary>
    /// 返回初始化分享平台是否成功
    /// </summary>
    /// <param name="_isInitSuc"></param>
    public void retInitShareSDK(bool _isInitSuc)
    {
        // The flag is set before the callback runs, so a callback that calls reqInitShareSDK again
        // already gets the immediate true answer.
        _m_bIsInitSuc = _isInitSuc;
        if (_m_dInitShateSDK != null)
        {
            _m_dInitShateSDK(_isInitSuc);
        }
        _m_dInitShateSDK = null;
    }
    #endregion

    #region 请求SDK分享平台分享
    private Action<bool> _m_dShare;
    public void reqShare(string _title, string _content, string _shareUrl, string _localImageUrl, Action<bool> _callback)
    {
        // An empty image path is only logged; the share request is still sent with it.
        if (string.IsNullOrEmpty(_localImageUrl))
        {
            UnityEngine.Debug.LogError("请求SDK分享失败，_localImageUrl == null");
        }
        _m_dShare = _callback;
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(8, 3, new WCGSDK2GC_008_003_RetShare(), WCGGC2SDK_008_003_ReqShare.makeData(_title, _content, _shareUrl, _localImageUrl));
    }

    /// <summary>
    /// 返回SDK平台是否分享成功
    /// </summary>
    /// <param name="_isSuc"></param>
    public void retShare(bool _isSuc)
    {
        if (_m_dShare != null)
        {
            _m_dShare(_isSuc);
        }
        _m_dShare = null;
    }
    #endregion

    #region 请求SDK分享平台可分享的分享平台数量
    private Action<bool, int> _m_dSharePlatformNum;
    public void reqSharePlatformNum(Action<bool, int> _callback)
    {
        // The callback receives both the success flag and the count, so a failed query can be told
        // apart from a count of 0.
        _m_dSharePlatformNum = _callback;
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(8, 4, new WCGSDK2GC_008_004_RetSharePlatformNum(), null);
    }

    /// <summary>
    /// 返回SDK分享平台可分享的分享平台数量
    /// </summary>
    /// <param name="_isSuc"></param>
    /// <param name="_num"></param>
    public void retSharePlatformNum(bool _isSuc, int _num)
    {
        if (_m_dSharePlatformNum != null)
        {
            _m_dSharePlatformNum(_isSuc, _num);
        }
        _m_dSharePlatformNum = null;
    }
    #endregion

    #region 请求SDK分享平台对应排序的分享平台类型
    /// <summary>
    /// 请求SDK分享平台类型，下标从0开始
    /// </summary>
    /// <param name="_index"></param>
    public void reqSharePlatformTypeByIndex(int _index)
    {
        // No callback is taken here. The reply's platform type for this index is handed to
        // WCGSDKAPIShareMgr.setSharePlatformType instead.
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(8, 5, new WCGSDK2GC_008_005_RetSharePlatformTypeByIndex(), WCGGC2SDK_008_005_ReqSharePlatformTypeByIndex.makeData(_index));
    }

    /// <summary>
    /// 返回SDK分享平台对应类型
    /// </summary>
    /// <param name="_isSuc"></param>
    /// <param name="_index"></param>
    /// <param name="_type"></param>
    public void retSharePlatformTypeByIndex(bool _isSuc, int _index, int _type)
    {
        // The int type from the reply is cast to EWCGAppSharePlatformType and passed on together
        // with the success flag and the index it belongs to.
        WCGSingleton<WCGSDKAPIShareMgr>.instance.setSharePlatformType(_isSuc, _index, (EWCGAppSharePlatformType)_type);
    }
    #endregion

    #region 请求SDK分享指定平台
    private Action<bool> _m_dShareByPlatformType;
    public void reqShareByPlatformType(EWCGAppSharePlatformType _type, string _title, string _content, string _shareUrl, string _localImageUrl, Action<bool> _callback)
    {
        // As in reqShare, a missing image path is logged, but the request still goes out with the
        // chosen platform type.
        if (string.IsNullOrEmpty(_localImageUrl))
        {
            UnityEngine.Debug.LogError("请求SDK分享失败，_localImageUrl == null");
        }
        _m_dShareByPlatformType = _callback;
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(8, 6, new WCGSDK2GC_008_006_RetShareByPlatformType(), WCGGC2SDK_008_006_ReqShareByPlatformType.makeData(_type, _title, _content, _shareUrl, _localImageUrl));
    }

    /// <summary>
    /// 返回SDK分享平台分享是否成功
    /// </summary>
    /// <param name="_isSuc"></param>
    public void retShareByPlatformType(bool _isSuc)
    {
        if (_m_dShareByPlatformType != null)
        {
            _m_dShareByPlatformType(_isSuc);
        }
        _m_dShareByPlatformType = null;
    }
    #endregion
    #endregion

    #region 玩家分享
    private Action<bool, bool> _m_dIsShowGameShareBar;
    public void reqIsShowGameShareBar(Action<bool, bool> _callback)
    {
        _m_dIsShowGameShareBar = _callback;
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(8, 7, new WCGSDK2GC_008_007_RetIsShowGameShareBar(), null);
    }

    /// <summary>
    /// Passes both the success flag and the show flag, so callers can tell a failed query from a
    /// reply saying the bar is hidden.
    /// </summary>
    public void retIsShowGameShareBar(bool _isSuc, bool _isShow)
    {
        if (_m_dIsShowGameShareBar != null)
        {
            _m_dIsShowGameShareBar(_isSuc, _isShow);
        }
        _m_dIsShowGameShareBar = null;
    }
    #endregion
}
