/*
 * Manages sharing through the SDK. init checks, in a chain of callbacks, whether sharing is
 * enabled and then whether the game's own share bar is shown. It then lists the share platforms
 * one index at a time, with each answer arriving through setSharePlatformType. share either opens
 * the game bar scene or goes straight to the SDK's share screen. When no image path is given, both
 * share paths first take a screenshot at the end of the frame and share its saved file. Every
 * share initialises the share SDK first and reports false to a non-null callback if that fails.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// WCG SDK接口封装 分享管理器
/// </summary>
public class WCGSDKAPIShareMgr : WCGSingleton<WCGSDKAPIShareMgr> {
    // 是否可用 最终结果应当为以下两个参数的结果 _m_bIsEnable && GF_SHARE功能开启
    private bool _m_bIsEnable = false;

    // 是否显示分享bar 此处是游戏界面bar 非官方SDK提供界面
    private bool _m_bIsShowGameShareBar = false;

    // 可供分享的平台
    private List<EWCGAppSharePlatformType> _m_lSharePlatformTypeList = null;
    public List<EWCGAppSharePlatformType> sharePlatformTypeList {
        get {
            return _m_lSharePlatformTypeList;
        }
    }
    // 可供分享的平台 数量
    private int _m_iSharePlatformNum = 0;

    public WCGSDKAPIShareMgr() {
        _m_bIsEnable = false;
        _m_lSharePlatformTypeList = new List<EWCGAppSharePlatformType>();
    }

    /// <summary>
    /// 初始化 在SDKMain reqGetConfigState 完成时调用
    /// </summary>
    public void init() {
        // 是否支持分享
        WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.reqIsEnableShare((bool _isEnable)=> {
            _setIsEnable(_isEnable);
            if (_isEnable) {
                // 是否显示分享bar
                WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.reqIsShowGameShareBar((bool _isSuc, bool _isShow) => {
                    // A failed query is treated as hiding the bar.
                    _m_bIsShowGameShareBar = (_isSuc && _isShow);

                    // 获取可用于分享的平台列表
                    _getSharePlatformList();
                });
            }
        });
    }

    /// <summary>
    /// 是否可用 
    /// </summary>
    /// <returns></returns>
    public bool isEnable() {
        // Combines the GF_SHARE function switch with the SDK flag; share itself checks only the
        // SDK flag.
        if (!WCGSingleton<WCGPHPGameFunctionConfigMgr>.instance.isEnable(EWCGPHPGameFunctionId.GF_SHARE)) {
            return false;
        }
        return _m_bIsEnable;
    }

    // 分享操作入口
    public void share(EWCGShareType _shareType, string _title, string _content,
        string _shareUrl, string _localImageUrl, List<WCGScreenShotLogo> _logoList, System.Action<bool> _callback) {
        UnityEngine.Debug.Log("调用分享总入口");

        // When sharing is disabled, the callback is never called.
        if (!_m_bIsEnable) {
            return;
        }

        // 如果没有分享平台bar,直接调用SDK自己的分享界面
        if (!_m_bIsShowGameShareBar) {
            _shareByAllPlatform(_shareType, _title, _content,
                _shareUrl, _localImageUrl, _logoList, _callback);
        }
        // 若有分享平台bar,弹出bar
        else {
            // The bar scene receives every argument, including the callback, and takes over the
            // flow from here.
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShareBar>.instance.EnterScene(_shareType,
                _title, _content,
                _shareUrl, _localImageUrl, _logoList, _callback);
        }
    }

    // 直接调用sdk自己的分享界面  含截屏
    private void _shareByAllPlatform(EWCGShareType _shareType, 
        string _title, string _content, string _shareUrl, 
        string _localImageUrl, List<WCGScreenShotLogo> _logoList, Action<bool> _callback) {
        // An empty or null path means no image was supplied, so the screen is captured first; the
        // capture is queued as a coroutine and runs at the end of the current frame.
        if (string.IsNullOrEmpty(_localImageUrl)) {
            GarvaFen.ALCoroutineDealerMgr.instance.addCoroutine(new WCGScreenShotCoroutine(
              () => {
                  // 执行截屏操作
                  WCGSDKAPIScreenShot.instance.screenShot(_logoList, (bool isSuc) => {
                      if (isSuc) {
                          // 截屏成功 进行分享
                          _reqShareSDK(_title, _content, _shareUrl,
                              WCGSDKAPIScreenShot.instance.screenShotPath,
                              _callback);
                      }
                      else {
                          // A failed capture ends the share with false, without contacting the
                          // share SDK.
                          if (null != _callback ) {
                              _callback(false);
                          }
                      }
                  });
              }));
        }
        else {
            // 进行分享
            _reqShareSDK(_title, _content, _shareUrl,
                      _localImageUrl,
                      _callback);
        }
    }

    // 分享操作 通过分享平台类型 含截屏
    public void shareByPlatformType(EWCGAppSharePlatformType _platformType, EWCGShareType _shareType,
        string _title, string _content, string _shareUrl, 
        string _localImageUrl, List<WCGScreenShotLogo> _logoList, Action<bool> _callback) {
        // 截屏图片为空 先截屏 后分享
        if (string.IsNullOrEmpty(_localImageUrl)) {
            // Same capture-first rule as _shareByAllPlatform, after which the share goes to the
            // given platform.
            GarvaFen.ALCoroutineDealerMgr.instance.addCoroutine(new WCGScreenShotCoroutine(
              () => {
                  // 执行截屏操作
                  WCGSDKAPIScreenShot.instance.screenShot(_logoList, (bool isSuc) => {
                      if (isSuc) {
                          // 截屏成功 进行分享
                          _reqShareByPlatformType(_platformType, _title, _content, _shareUrl,
                              WCGSDKAPIScreenShot.instance.screenShotPath,
                              _callback);
                      }
                      else {
                          if (null != _callback) {
                              _callback(false);
                          }
                      }
                  });
              }));
        }
        else {
            // 进行分享
            _reqShareByPlatformType(_platformType, _title, _content, _shareUrl,
                      _localImageUrl,
                      _callback);
        }
    }

    // 分享接口 初始化分享SDK后调用SDK自己的分享界面
    private void _reqShareSDK(string _title,
        string _content,
        string _shareUrl,
        string _localImageUrl,
        System.Action<bool> _callback) {
        // The share SDK is initialised before every share request, and the actual request is made
        // with the same callback only if that succeeds.
        WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.reqInitShareSDK((bool isSuc) => {
            if (isSuc) {
                WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.reqShare(_title,
                    _content,
                    _shareUrl,
                    _localImageUrl,
                    _callback);
            }
            else if (null != _callback) {
                _callback(false);
            }
        });
    }

    // 分享接口 初始化分享SDK后按平台类型分享
    private void _reqShareByPlatformType(EWCGAppSharePlatformType _platformType,
        string _title,
        string _content,
        string _shareUrl,
        string _localImageUrl,
        System.Action<bool> _callback
    ) {
        // 初始化 再分享
        WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.reqInitShareSDK((bool isSuc) => {
            // 初始化分享
            if (isSuc) {
                // Same initialise-then-share order as _reqShareSDK, but it targets the single
                // platform type the caller passed.
                WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.reqShareByPlatformType(_platformType,
                    _title,
                    _content,
                    _shareUrl,
                    _localImageUrl,
                    _callback);
            }
            else if (null != _callback) {
                _callback(false);
            }
        });

    }

    private void _setIsEnable(bool _isEnable) {
        _m_bIsEnable = _isEnable;
    }
    
    /// <summary>
    /// 获取可用于分享的平台列表
    /// </summary>
    private void _getSharePlatformList() {
        // Platforms are listed only when the game bar is shown, because only the bar offers a
        // per-platform choice.
        if (!_m_bIsShowGameShareBar) {
            return;
        }

        // Cleared before querying, so a repeated init does not keep platforms from an earlier
        // listing.
        if (null != _m_lSharePlatformTypeList) {
            _m_lSharePlatformTypeList.Clear();
        }
        else {
            _m_lSharePlatformTypeList = new List<EWCGAppSharePlatformType>();
        }

        // 先获取分享平台数量,逐一获取可分享平台
        WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.reqSharePlatformNum((bool _isSuc,int _num) => {
            // The listing is sequential: ask for the count, then request index 0; each reply
            // handled by setSharePlatformType requests the next index. If the count request fails,
            // nothing changes and the list stays empty.
            if (_isSuc) {
                // 可用数量数为0 则关闭分享
                if (_num <= 0) {
                    // A count of zero or less turns sharing off, so isEnable and share refuse
                    // afterwards.
                    _setIsEnable(false);
                    return;
                }
                // 可用数量大于0 
                _m_iSharePlatformNum = _num;
                // The stored count bounds the index chain in setSharePlatformType.
                WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.reqSharePlatformTypeByIndex(0);
            }
        });
    }

    /// <summary>
    /// 设置可供分享的平台信息 回调
    /// </summary>
    public void setSharePlatformType(bool _isSuc, int _index, EWCGAppSharePlatformType _type) {
        // Example: with a count of 3, the replies for indexes 0, 1 and 2 each request the next
        // index, and the reply for index 3 stops here.
        if (_index >= _m_iSharePlatformNum) {
            return;
        }

        if (null == _m_lSharePlatformTypeList) {
            _m_lSharePlatformTypeList = new List<EWCGAppSharePlatformType>();
        }
        // A failed reply neither adds a type nor requests the next index, so the listing stops
        // early at that index.
        if (_isSuc) {
            // 添加
            if (!_m_lSharePlatformTypeList.Contains(_type)) {
                // A type reported at more than one index is stored only once.
                _m_lSharePlatformTypeList.Add(_type);
            }
            // 递归获取下一个可分享平台
            WCGSingleton<WCGSDKMainId008ProtocolMgr>.instance.reqSharePlatformTypeByIndex(_index= _index + 1);
        }
    }
}
