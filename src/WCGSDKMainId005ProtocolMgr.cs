/*
 * Wraps main id 5 of the native SDK bridge, which covers opening URLs, restarting, permissions,
 * local pushes, storage size queries, and app and region info. Each req method sends one message
 * through WCGSDKAccessMgr.connectUnityToSDK with a response object, and the matching ret method
 * takes the reply values. Permission callbacks are kept in WCGSDKMainIdCallbackMgr under a numeric
 * id that travels with the request. The two storage queries instead keep one pending callback each
 * in a field that is called once and then cleared. The remaining replies either do nothing or
 * write their results into WCGSDKDataMgr.
 */
using System;
using UnityEngine;

public class WCGSDKMainId005ProtocolMgr : WCGSingleton<WCGSDKMainId005ProtocolMgr>
{
    public WCGSDKMainId005ProtocolMgr()
    {

    }

    /// <summary>
    /// 打开网址
    /// </summary>
    /// <param name="_url"></param>
    public void reqOpenURL(string _url)
    {
        // Nothing happens unless WCGSDKDataMgr reports that the SDK is in use. When the PC SDK
        // manager is not enabled, the URL goes to the native SDK as message 5/1; when it is
        // enabled, Unity's Application.OpenURL opens it directly.
        if (WCGSingleton<WCGSDKDataMgr>.instance.isUseSDK())
        {
            if (!WCGSingleton<WCGPCSDKAccessMgr>.instance.IsEnble)
            {
                WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(5, 1, new WCGSDK2GC_005_001_RetOpenUrl(), WCGGC2SDK_005_001_ReqOpenUrl.makeData(_url));
            }
            else
            {
                Application.OpenURL(_url);
            }
        }
    }

    /// <summary>
    /// 返回打开网址
    /// </summary>
    /// <param name="isSuc"></param>
    public void retOpenUrl(bool isSuc)
    {

    }

    /// <summary>
    /// 重启游戏
    /// </summary>
    public void reqReStartGame()
    {
        // The restart request carries no request data, so null is passed.
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(5, 2, new WCGSDK2GC_005_002_RetReStartGame(), null);
    }

    /// <summary>
    /// 重启游戏返回
    /// </summary>
    /// <param name="isSuc"></param>
    public void retReStartGame(bool isSuc)
    {

    }

    /// <summary>
    /// 请求权限
    /// </summary>
    /// <param name="_permession"></param>
    public void reqPermessions(string _permession, Action<bool> _callback)
    {
        // The callback is stored in WCGSDKMainIdCallbackMgr and only its id travels with the
        // request, so retPermessions can find it again from the reply.
        int callbackId = WCGSingleton<WCGSDKMainIdCallbackMgr>.instance.regCallback(_callback);
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(5, 3, new WCGSDK2GC_005_003_RetPermessions(), WCGGC2SDK_005_003_ReqPermessions.makeData(_permession, callbackId));
    }

    /// <summary>
    /// 返回权限请求是否成功
    /// </summary>
    /// <param name="_isSuc"></param>
    public void retPermessions(bool _isSuc, int _callbackId)
    {
        // Ids of 0 or below are skipped without any lookup. For other ids, a null result from
        // popCallbackDealer means no callback runs.
        if (_callbackId > 0)
        {
            Action<bool> callback = WCGSingleton<WCGSDKMainIdCallbackMgr>.instance.popCallbackDealer(_callbackId);
            if (callback != null)
            {
                callback(_isSuc);
            }
        }
    }

    /// <summary>
    /// 请求本地推送
    /// </summary>
    /// <param name="_obj"></param>
    public void reqLocalPush(WCGLocalPushObj _obj)
    {
        // A null push object is dropped before anything is sent.
        if (_obj == null)
        {
            return;
        }
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(5, 4, new WCGSDK2GC_005_004_RetLocalPush(), WCGGC2SDK_005_004_ReqLocalPush.makeDate(_obj));
    }

    /// <summary>
    /// 返回本地推送
    /// </summary>
    /// <param name="_isSuc"></param>
    public void retLocalPush(bool _isSuc)
    {

    }

    /// <summary>
    /// 请求显示本地推送的回调
    /// </summary>
    /// <param name="_eventId">回传给Unity的事件ID</param>
    public void reqShowMsgCallBack(int _eventId)
    {
        // -1 means there is no event to report, so no request is sent.
        if (_eventId == -1)
        {
            return;
        }

        // Only the event id goes into the request, through makeData.
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(5, 5, new WCGSDK2GC_005_005_RetShowMsgCallBack(), WCGGC2SDK_005_005_ReqShowMsgCallBack.makeData(_eventId));
    }

    /// <summary>
    /// 返回显示本地推送回调请求是否成功
    /// </summary>
    /// <param name="_isSuc"></param>
    public void retShowMsgCallBack(bool _isSuc)
    {

    }

    /// <summary>
    /// 根据路径请求存储大小
    /// </summary>
    /// <param name="_path"></param>
    /// <param name="_callback"></param>
    private Action<bool, long> _onReqStorageSizeByPath;
    /// <summary>
    /// Only one path query can wait at a time. A second call before the reply replaces the stored
    /// callback, so only the later caller is answered. A null or empty path returns at once without
    /// calling _callback.
    /// </summary>
    public void reqStorageSizeByPath(string _path, Action<bool, long> _callback)
    {
        if (string.IsNullOrEmpty(_path)) return;

        _onReqStorageSizeByPath = _callback;
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(5, 6, new WCGSDK2GC_005_006_RetStorageSizeByPath(), WCGGC2SDK_005_006_ReqStorageSizeByPath.makeData(_path));
    }

    /// <summary>
    /// 返回根据路径请求存储大小是否成功，SDK返回Unity的存储大小是Byte(字节)
    /// </summary>
    /// <param name="_isSuc"></param>
    /// <param name="_size"></param>
    public void retStorageSizeByPath(bool _isSuc, long _size)
    {
        // The callback runs once and is then cleared, so a repeated reply, or one with nothing
        // pending, is ignored.
        if (_onReqStorageSizeByPath != null)
        {
            _onReqStorageSizeByPath(_isSuc, _size);
            _onReqStorageSizeByPath = null;
        }
    }

    /// <summary>
    /// 根据类型请求存储大小
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_callback"></param>
    private Action<bool, long> _onReqStorageSize;
    /// <summary>
    /// Uses the same single-slot pattern as reqStorageSizeByPath but with its own field, so a type
    /// query and a path query can be pending together. The type is not checked before sending.
    /// </summary>
    public void reqStorageSize(EWCGStorageSizeType _type, Action<bool, long> _callback)
    {
        _onReqStorageSize = _callback;
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(5, 7, new WCGSDK2GC_005_007_RetStorageSize(), WCGGC2SDK_005_007_ReqStorageSize.makeData(_type));
    }

    /// <summary>
    /// 返回根据类型请求存储大小是否成功，SDK返回Unity的存储大小是Byte(字节)
    /// </summary>
    /// <param name="_isSuc"></param>
    /// <param name="_size"></param>
    public void retStorageSize(bool _isSuc, long _size)
    {
        if (_onReqStorageSize != null)
        {
            _onReqStorageSize(_isSuc, _size);
            _onReqStorageSize = null;
        }
    }

    /// <summary>
    /// 清除本地推送的未推送事件
    /// </summary>
    public void reqClearAllLocalPush()
    {
        // Carries no request data, so null is passed.
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(5, 8, new WCGSDK2GC_005_008_RetClearAllLocalPush(), null);
    }

    /// <summary>
    /// 返回清除本地推送的未推送事件请求是否成功
    /// </summary>
    /// <param name="_isSuc"></param>
    public void retClearAllLocalPush(bool _isSuc)
    {

    }

    /// <summary>
    /// 请求程序信息
    /// </summary>
    public void reqAppInfo()
    {
        // Carries no request data; the reply's package name is handled in retAppInfo.
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(5, 9, new WCGSDK2GC_005_009_RetAppInfo(), null);
    }

    /// <summary>
    /// 返回程序信息请求是否成功
    /// </summary>
    /// <param name="_isSuc"></param>
    /// <param name="_appInfo"></param>
    public void retAppInfo(bool _isSuc, WCGSDKReturn_AppInfo _appInfo)
    {
        // The package name is stored only for a successful reply with a non-empty name; otherwise
        // the earlier value in WCGSDKDataMgr is kept.
        if (_isSuc && _appInfo != null && !string.IsNullOrEmpty(_appInfo.packageName))
        {
            WCGSingleton<WCGSDKDataMgr>.instance.packageName = _appInfo.packageName;
        }
    }

    /// <summary>
    /// 请求IOS地区码
    /// </summary>
    public void reqIOSLocaleCountryCode()
    {

    }

    /// <summary>
    /// 返回IOS地区码请求是否成功
    /// </summary>
    /// <param name="_isSuc"></param>
    /// <param name="_code"></param>
    public void retIOSLocaleCountryCode(bool _isSuc, string _code)
    {
        // A failed reply or an empty code leaves iosLocaleCountryCode unchanged.
        if (_isSuc && !string.IsNullOrEmpty(_code))
        {
            // The match on the two-letter code is exact and case-sensitive, so "JP" sets
            // COUNTRYCODE_JP while "jp" or "BR" fall to the default branch. For example, "BR" with
            // clientVersion 1 gives COUNTRYCODE_US, and with clientVersion 2 gives COUNTRYCODE_CN.
            switch (_code)
            {
                case "CN":
                    WCGSingleton<WCGSDKDataMgr>.instance.iosLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_CN;
                    break;

                case "HK":
                    WCGSingleton<WCGSDKDataMgr>.instance.iosLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_HK;
                    break;

                case "MO":
                    WCGSingleton<WCGSDKDataMgr>.instance.iosLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_MO;
                    break;

                case "TW":
                    WCGSingleton<WCGSDKDataMgr>.instance.iosLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_TW;
                    break;

                case "JP":
                    WCGSingleton<WCGSDKDataMgr>.instance.iosLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_JP;
                    break;

                case "KR":
                    WCGSingleton<WCGSDKDataMgr>.instance.iosLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_KR;
                    break;

                case "US":
                    WCGSingleton<WCGSDKDataMgr>.instance.iosLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_US;
                    break;

                case "AU":
                    WCGSingleton<WCGSDKDataMgr>.instance.iosLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_AU;
                    break;

                case "TR":
                    WCGSingleton<WCGSDKDataMgr>.instance.iosLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_TR;
                    break;

                case "RU":
                    WCGSingleton<WCGSDKDataMgr>.instance.iosLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_RU;
                    break;

                case "GB":
                    WCGSingleton<WCGSDKDataMgr>.instance.iosLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_GB;
                    break;

                case "FR":
                    WCGSingleton<WCGSDKDataMgr>.instance.iosLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_FR;
                    break;

                case "PT":
                    WCGSingleton<WCGSDKDataMgr>.instance.iosLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_PT;
                    break;

                case "ES":
                    WCGSingleton<WCGSDKDataMgr>.instance.iosLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_ES;
                    break;

                case "IT":
                    WCGSingleton<WCGSDKDataMgr>.instance.iosLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_IT;
                    break;

                case "DE":
                    WCGSingleton<WCGSDKDataMgr>.instance.iosLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_DE;
                    break;

                default:
                    //运行地区码找不到，按客户端版本选择默认地区
                    if (WCGSingleton<WCGSDKDataMgr>.instance.sdkconfig.clientVersion == 2)
                    {
                        WCGSingleton<WCGSDKDataMgr>.instance.iosLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_CN;
                    }
                    else
                    {
                        WCGSingleton<WCGSDKDataMgr>.instance.iosLocaleCountryCode = EWCGIOSCountryCode.COUNTRYCODE_US;
                    }
                    break;
            }
        }
    }
}
