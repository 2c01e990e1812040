/*
 * Runs the startup handshake with the native SDK on main id 1. Each req method queues the caller's
 * callback, may report a tracking event through WCGSDKMainId004ProtocolMgr, and sends a numbered
 * message through WCGSDKAccessMgr; the matching ret method receives the result. Success flags kept
 * in WCGSDKDataMgr let repeated requests run their callback at once instead of sending again. When
 * WCGPCSDKAccessMgr is enabled, the config, init and update results are fed straight back. The
 * failure branches for config, ref data, init and update show a one-button dialog that quits the
 * game. File copy and delete requests carry their callback as an id registered with
 * WCGSDKMainIdCallbackMgr.
 */
using System;
using UnityEngine;

public class WCGSDKMainId001ProtocolMgr : WCGSingleton<WCGSDKMainId001ProtocolMgr>{
    //授权权限成功
    private Action _m_dPermessionSuc;
    //成功获取配置
    private Action _m_dGetSDKConfigSuc;
    //加载游戏中读取加载的数据成功
    private Action _m_dLoadSDKRefDataSuc;
    //初始化sdk成功
    private Action _m_dInitSDKSuc;
    //更新sdk成功
    private Action _m_dUpdateSDKSuc;

    /// <summary>
    /// 申请权限
    /// </summary>
    public void reqPermessions(Action _delegate){
        if(_delegate != null){
            // Callbacks are combined with +=, so every caller that asks before the reply runs once
            // when retPermessions succeeds.
            this._m_dPermessionSuc += _delegate;
        }
        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty,EWCGMivitoPHPEventIndex.PERMESSIONS_START,string.Empty,true);
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(1, 1, new WCGSDK2GC_001_001_RetPermessions());
    }

    /// <summary>
    /// 授予权限成功的返回
    /// </summary>
    public void retPermessions(bool _isSuc,WCGSDKReturn_SDKPermessions _obj){
        //设置许可状态
        WCGSingleton<WCGSDKDataMgr>.instance.setPermissionsState(_isSuc);
        // The success event and callbacks run only when the result is a success and a callback is
        // pending. Any other case, including a success with nothing pending, logs the fail event.
        if(this._m_dPermessionSuc != null && _isSuc){
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty,EWCGMivitoPHPEventIndex.PERMESSIONS_SUC,string.Empty,true);
            this._m_dPermessionSuc();
            // Cleared after the call so a later reply cannot run the same callbacks again.
            this._m_dPermessionSuc = null;
        }else{
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty,EWCGMivitoPHPEventIndex.PERMESSIONS_FAIL,string.Empty,true);
        }
        // Permission state and events are recorded before this check, so a null payload still
        // updates state but skips the device settings below.
        if(_obj == null){
            return;
        }

        //是否强制刘海
        WCGSingleton<WCGSDKDataMgr>.instance.setForceLiuhai(_obj.isLiuhai == 1);
        //语言
        WCGGameSetting.instance.setDeviceLanguage(WCGSingleton<WCGSDKDataMgr>.instance.getLanguage(_obj.language));
        if(_obj.debugFile != null && _obj.debugFile.Length > 5){
            string phpStr = string.Empty, clientV = string.Empty;
            string[] _vStrs = _obj.debugFile.Split(new string[]{"||"},StringSplitOptions.None);
            if(_vStrs.Length > 0){
                phpStr = _vStrs[0];
            }
            if(_vStrs.Length > 1){
                clientV = _vStrs[1];
            }
            // A first part longer than 6 characters replaces the whole login URL list with that
            // one entry and marks the debug config as in use.
            if(!string.IsNullOrEmpty(phpStr) && phpStr.Length > 6){
                WCGSingleton<WCGSDKDataMgr>.instance.isUseSDKDebugConfig = true;
                WCGSingleton<WCGGame>.instance.mainCamera.platInfo.phpUrlForLoginList.Clear();
                WCGSingleton<WCGGame>.instance.mainCamera.platInfo.phpUrlForLoginList.Add(phpStr);
            }
            if(!string.IsNullOrEmpty(clientV)){
                string[] _verV = clientV.Split('.');
                if(_verV.Length == 4){
                    try{
                        WCGSingleton<WCGSDKDataMgr>.instance.isUseSDKDebugConfig = true;
                        WCGSingleton<WCGGame>.instance.mainCamera.ClientVersionInfo.majorVersion = int.Parse(_verV[0]);
                        WCGSingleton<WCGGame>.instance.mainCamera.ClientVersionInfo.minorVersion = int.Parse(_verV[1]);
                        WCGSingleton<WCGGame>.instance.mainCamera.ClientVersionInfo.revisionVersion = int.Parse(_verV[2]);
                        WCGSingleton<WCGGame>.instance.mainCamera.ClientVersionInfo._buildVersion = int.Parse(_verV[3]);
                    }catch(Exception _ex){
                        Debug.Log("解析Debug文件客户端版本号异常："+_ex.ToString());
                    }
                }
            }

            //显示调试文件提示
            if(WCGSingleton<WCGSDKDataMgr>.instance.isUseSDKDebugConfig){
                WCGSingleton<WCGGame>.instance.mainCamera.gameObject.AddComponent<LANRARIAShowDebugTipMono>();
            }
        }
    }

    /// <summary>
    /// 请求配置信息
    /// </summary>
    public void reqSDKConfig(Action _onSDKConfigDelegate){
        // Without the SDK the caller goes on at once and no request is sent.
        if(!WCGSingleton<WCGSDKDataMgr>.instance.isUseSDK()){
            if(_onSDKConfigDelegate != null){
                _onSDKConfigDelegate();
            }
            return;
        }
        //防止重复调用
        if(WCGSingleton<WCGSDKDataMgr>.instance.isGetSDKConfigSuc){
            if(_onSDKConfigDelegate != null){
                _onSDKConfigDelegate();
            }
            return;
        }
        if(_onSDKConfigDelegate != null){
            // Pending callbacks are combined, so callers that ask before the reply all run once.
            this._m_dGetSDKConfigSuc += _onSDKConfigDelegate;
        }
        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty,EWCGMivitoPHPEventIndex.GETSDK_CONFIG_START,string.Empty,true);
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(1,4,new WCGSDK2GC_001_004_RetSDKConfig());
        // With the PC access manager enabled, its config is passed in right after the native
        // request, so pending callbacks run before this method returns.
        if(WCGSingleton<WCGPCSDKAccessMgr>.instance.IsEnble){
            retSDKConfig(true, WCGSingleton<WCGPCSDKAccessMgr>.instance.getSDKConfig());
        }
    }

    /// <summary>
    /// 获取配置成功的回调
    /// </summary>
    public void retSDKConfig(bool _isSuc,WCGSDKReturn_SDKConfig _sdkConfig){
        //设置获取状态
        WCGSingleton<WCGSDKDataMgr>.instance.setGetSDKConfigState(_isSuc, _sdkConfig);
        // Any case other than a success with a callback pending reports the read-device-info fail
        // event. That includes a success with no one waiting. It then shows a dialog whose confirm
        // button quits.
        if(_isSuc && this._m_dGetSDKConfigSuc != null){
            this._m_dGetSDKConfigSuc();
            this._m_dGetSDKConfigSuc = null;
        }else{
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty,EWCGMivitoPHPEventIndex.READ_DEVICE_INFO_FAIL,string.Empty,true);
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*getsdkconfigfail"),
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Confirm"),()=>{
                Application.Quit();
            });
        }
    }

    /// <summary>
    /// 请求加载游戏中会读取加载的数据
    /// </summary>
    public void reqLoadSDKRefdata(Action _onSDKRefDataDelegate){
        //防止重复调用
        if(WCGSingleton<WCGSDKDataMgr>.instance.isLoadSDKRefDataSuc){
            if(_onSDKRefDataDelegate != null){
                _onSDKRefDataDelegate();
            }
            return;
        }
        if(_onSDKRefDataDelegate != null){
            this._m_dLoadSDKRefDataSuc += _onSDKRefDataDelegate;
        }
        // retLoadSDKRefData is passed as the completion callback, so the result goes through the
        // same state-setting and callback path.
        WCGSingleton<WCGSDKDataMgr>.instance.loadSDKRefData(retLoadSDKRefData);
    }

    /// <summary>
    /// 加载游戏中使用到的引用数据成功
    /// </summary>
    public void retLoadSDKRefData(bool _isSuc){
        //设置获取状态
        WCGSingleton<WCGSDKDataMgr>.instance.setLoadSDKRefDataState(_isSuc);
        // A failure, or a success with no pending callback, shows the quit dialog.
        if(_isSuc && this._m_dLoadSDKRefDataSuc != null){
            this._m_dLoadSDKRefDataSuc();
            this._m_dLoadSDKRefDataSuc = null;
        }else{
            //读取加载的数据失败，退出游戏
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*loadsdkrefdatafail"),
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Confirm"),()=>{
                Application.Quit();
            });
        }
    }

    /// <summary>
    /// 请求初始化SDK
    /// </summary>
    public void reqInitSDK(Action _OnInitSDKDelegate){
        // As in reqSDKConfig, callers run at once when the SDK is disabled. Here the start event
        // is sent before the duplicate check, so a repeated request logs INIT_SDK_START again.
        if(!WCGSingleton<WCGSDKDataMgr>.instance.isUseSDK()){
            if(_OnInitSDKDelegate != null){
                _OnInitSDKDelegate();
            }
            return;
        }
        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty,EWCGMivitoPHPEventIndex.INIT_SDK_START,string.Empty,true);
        //防止重复调用
        if(WCGSingleton<WCGSDKDataMgr>.instance.isInitSDKSuc){
            if(_OnInitSDKDelegate != null){
                _OnInitSDKDelegate();
            }
            return;
        }
        if(_OnInitSDKDelegate != null){
            this._m_dInitSDKSuc += _OnInitSDKDelegate;
        }
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(1,2,new WCGSDK2GC_001_002_RetInitSDK());
        if(WCGSingleton<WCGPCSDKAccessMgr>.instance.IsEnble){
            // The PC manager's callback maps its SUC type to true and any other type to false
            // before calling retInitSDK.
            WCGSingleton<WCGPCSDKAccessMgr>.instance.initSDK((EWCGPCSDKCallBackType _sdkCallBackType, string _retStr)=>{
                retInitSDK(_sdkCallBackType == EWCGPCSDKCallBackType.SUC);
            });
        }
    }

    /// <summary>
    /// 初始化SDK
    /// </summary>
    public void retInitSDK(bool _isSuc){
        _isSuc = true;
        //设置初始化状态
        WCGSingleton<WCGSDKDataMgr>.instance.setInitSDKState(_isSuc);
        // Since the flag is set to true above, the quit dialog appears only when no callback is
        // pending.
        if(_isSuc && this._m_dInitSDKSuc != null){
            this._m_dInitSDKSuc();
            this._m_dInitSDKSuc = null;
        }else{
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*initsdkfail"),
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Confirm"),()=>{
                Application.Quit();
            });
        }
        //调用其他sdk
        WCGSingleton<WCGSDKAPIJPushMgr>.instance.initSDK();
        // These managers, together with the JPush call above, are started on every call on either
        // branch, after any pending init callbacks have run.
        WCGSingleton<WCGSDKAPIPayMgr>.instance.init();
        WCGSingleton<WCGSDKAPIShareMgr>.instance.init();
        WCGSingleton<WCGYouMeIMMgr>.instance.initSDK();
        WCGSingleton<WCGSDKAPIAIHelpMgr>.instance.init();
    }

    /// <summary>
    /// 更新SDK
    /// </summary>
    public void reqUpdateSDK(Action _OnUpdateSDKDelegate){
        // The start event is sent even when the update already succeeded and the callback runs at
        // once.
        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty,EWCGMivitoPHPEventIndex.UPDATE_SDK_START,string.Empty,true);
        //防止重复调用
        if(WCGSingleton<WCGSDKDataMgr>.instance.isUpdateSDKSuc){
            if(_OnUpdateSDKDelegate != null){
                _OnUpdateSDKDelegate();
            }
            return;
        }
        if(_OnUpdateSDKDelegate != null){
            // This assigns rather than adds, so only the latest caller's callback is kept until
            // the reply.
            this._m_dUpdateSDKSuc = _OnUpdateSDKDelegate;
        }
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(1,3,new WCGSDK2GC_001_003_RetUpdateSDK());
        if(WCGSingleton<WCGPCSDKAccessMgr>.instance.IsEnble){
            WCGSingleton<WCGPCSDKAccessMgr>.instance.updateSDK((EWCGPCSDKCallBackType _sdkCallBackType, string _retStr)=>{
                retUpdateSDK(_sdkCallBackType == EWCGPCSDKCallBackType.SUC);
            });
        }
    }

    /// <summary>
    /// 更新SDK
    /// </summary>
    public void retUpdateSDK(bool _isSuc){
        //设置更新状态
        WCGSingleton<WCGSDKDataMgr>.instance.setUpdateSDKState(_isSuc);
        // A failure, or a success with no pending callback, shows the quit dialog.
        if(_isSuc && this._m_dUpdateSDKSuc != null){
            this._m_dUpdateSDKSuc();
            this._m_dUpdateSDKSuc = null;
        }else{
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*updatesdkfail"),
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Confirm"),()=>{
                Application.Quit();
            });
        }
    }

    /// <summary>
    /// 开始准备StreammingAssetsFile
    /// </summary>
    /// <param name="_srcFilePath">Src file path.</param>
    /// <param name="_targetFilePath">Target file path.</param>
    public void reqReadyStreammingAssetFile(string _srcFilePath,string _targetFilePath, Action<bool> _callback){
        // regCallback turns the callback into an id carried in the request data, and the ret
        // method looks it up again by that id.
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(1,7,new WCGSDK2GC_001_007_RetReadyStreammingAssetFile(),
            WCGGC2SDK_001_007_ReqReadyStreammingAssetFile.makeData(_srcFilePath,_targetFilePath,WCGSingleton<WCGSDKMainIdCallbackMgr>.instance.regCallback(_callback)));
    }

    /// <summary>
    /// On success the callback runs with true. On failure, if both paths are given, the copy is
    /// retried as an OBB request and the popped callback is handed over, so it is registered under
    /// a new id. If either path is missing, the callback is dropped without being called.
    /// </summary>
    public void retReadyStreammingAssetFile(bool _isSuc,string _srcFilePath,string _targetFilePath,int _callbackId){
        Action<bool> _callback = null;
        // Ids of zero or less mean no callback was registered.
        if(_callbackId > 0){
            _callback = WCGSingleton<WCGSDKMainIdCallbackMgr>.instance.popCallbackDealer(_callbackId);
        }
        if(_isSuc){
            if(_callback != null){
                _callback(_isSuc);
            }
            return;
        }
        if(!string.IsNullOrEmpty(_srcFilePath) && !string.IsNullOrEmpty(_targetFilePath)){
            this.reqReadyOBBFile(_srcFilePath,_targetFilePath,_callback);
        }
    }

    /// <summary>
    /// 开始DeleteFile
    /// </summary>
    /// <param name="_filePath">File path.</param>
    public void reqDeleteFile(string _filePath, Action<bool> _callback){
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(1,8,new WCGSDK2GC_001_008_RetDeleteFile(),
            WCGGC2SDK_001_008_ReqDeleteFile.makeData(_filePath,WCGSingleton<WCGSDKMainIdCallbackMgr>.instance.regCallback(_callback)));
    }

    /// <summary>
    /// Passes the SDK's delete result to the callback found for _callbackId, if there is one.
    /// </summary>
    public void retDeleteFile(
        bool _isSuc,
        string _filePath,
        int _callbackId){
        //执行回调
        if(_callbackId > 0){
            Action<bool> _callback = WCGSingleton<WCGSDKMainIdCallbackMgr>.instance.popCallbackDealer(_callbackId);
            if(_callback != null){
                _callback(_isSuc);
            }
        }
    }

    /// <summary>
    /// 开始读取OBB文件
    /// </summary>
    /// <param name="_srcFilePath">Src file path.</param>
    /// <param name="_targetFilePath">Target file path.</param>
    public void reqReadyOBBFile(string _srcFilePath,string _targetFilePath, Action<bool> _callback){
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(1,9,new WCGSDK2GC_001_009_RetReadyOBBFile(),
            WCGGC2SDK_001_009_ReqReadyOBBFile.makeData(_srcFilePath,_targetFilePath,WCGSingleton<WCGSDKMainIdCallbackMgr>.instance.regCallback(_callback)));
    }

    /// <summary>
    /// A StreamingAssets copy that fell back to OBB also reports its final result to the original
    /// caller here.
    /// </summary>
    public void retReadyOBBFile(
        bool _isSuc,
        string _srcFilePath,
        string _targetFilePath,
        int _callbackId){
        //执行回调
        if(_callbackId > 0){
            Action<bool> _callback = WCGSingleton<WCGSDKMainIdCallbackMgr>.instance.popCallbackDealer(_callbackId);
            if(_callback != null){
                _callback(_isSuc);
            }
        }
    }

    //请求退出游戏
    public void reqExitGame(){
        // With the SDK active, the PC manager handles exit itself when enabled; otherwise message
        // 10 is sent to the native SDK. Without the SDK the game quits at once through
        // retExitGame.
        if(WCGSingleton<WCGSDKDataMgr>.instance.isUseSDK()){
            if(WCGSingleton<WCGPCSDKAccessMgr>.instance.IsEnble){
                WCGSingleton<WCGPCSDKAccessMgr>.instance.exitGame();
            }else{
                WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(1,10,new WCGSDK2GC_001_010_RetExitGame());
            }
        }else{
            retExitGame(true);
        }
    }

    //退出游戏
    public void retExitGame(bool _isSuc){
        // _isSuc is not checked, so every call quits the application.
        Application.Quit();
    }

    /// <summary>
    /// 游戏中、退出游戏时，获取退出游戏时先判定是否有退出游戏时的提示(有退出移动弹出该提示窗口，登陆界面，首页，游戏中)
    /// </summary>
    public void reqSDKIsHaveExitGameTipBox(){
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(1,11,new WCGSDK2GC_001_011_RetSDKIsHaveExitGameTipBox());
    }

    /// <summary>
    /// 游戏中、退出游戏时，获取退出游戏时先判定是否有退出游戏时的提示(有退出移动弹出该提示窗口，登陆界面，首页，游戏中)
    /// </summary>
    public void retSDKIsHaveExitGameTipBox(bool _isSuc,bool _isHave){
        // A successful reply stores whether a tip box exists and then asks whether to show it in
        // game, whatever the value of _isHave.
        if(_isSuc){
            WCGSingleton<WCGSDKDataMgr>.instance.isHaveSDKExitTipBox = _isHave;
            //如果有退出游戏提示的提示框，则请求是否弹出
            this.reqSDKIsShowExitTipBoxForInGame();
        }else{
            WCGSingleton<WCGSDKDataMgr>.instance.isHaveSDKExitTipBox = false;
        }
    }

    /// <summary>
    /// 请求是否在游戏中弹出退出游戏的提示窗口(判定时机)
    /// </summary>
    public void reqSDKIsShowExitTipBoxForInGame(){
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(1,13,new WCGSDK2GC_001_013_RetSDKIsShowExitTipBoxForInGame());
    }

    /// <summary>
    /// 请求是否在游戏中弹出退出游戏的提示窗口(判定时机)
    /// </summary>
    public void retSDKIsShowExitTipBoxForInGame(bool _isSuc,bool _isShow){
        // A failed reply stores false rather than keeping the previous value.
        if(_isSuc){
            WCGSingleton<WCGSDKDataMgr>.instance.isShowExitTipBoxForInGame = _isShow;
        }else{
            WCGSingleton<WCGSDKDataMgr>.instance.isShowExitTipBoxForInGame = false;
        }
    }
}
