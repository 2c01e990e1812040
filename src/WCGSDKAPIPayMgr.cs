/*
 * Wraps the SDK purchase flow for the game. init asks the SDK for three backend flags, and the
 * answers arrive later through the private setters; until then the constructor defaults apply. buy
 * throttles clicks and stores the order parameters and the caller's callback in fields. It then
 * either asks the game server for an order id first or goes straight to the SDK purchase request.
 * Both paths end in _onReqBuyGoodsCallBack, which hands the result to the stored callback once and
 * clears it; every request uses the first configured pay platform.
 */
using System;
using UnityEngine;
using GarvaFen;

/// <summary>
/// WCG SDK接口封装 充值管理器
/// </summary>
public class WCGSDKAPIPayMgr : WCGSingleton<WCGSDKAPIPayMgr> {
    // 是否使用sdk的充值界面,后台配置
    private bool _m_bIsUsePlatformPayWnd = false;
    public bool isUsePlatformPayWnd {
        get {
            return _m_bIsUsePlatformPayWnd;
        }
    }

    // SDK是否有自己的价格,后台配置
    private bool _m_bIsHaveSDKShowPrice = false;
    public bool isHaveSDKShowPrice {
        get {
            return _m_bIsHaveSDKShowPrice;
        }
    }

    // 是否需要获取游戏服的订单号,后台配置
    private bool _m_bIsGetGameOrderId = true;
    public bool isGetGameOrderId {
        get {
            return _m_bIsGetGameOrderId;
        }
    }

    // 购买后的回调
    private Action<bool> _m_dOnBuyCallBack;

    // 充值服参数
    private string _m_sRMBMoney = null;
    private string _m_sUSMoney = null;
    private string _m_sCurrency = null;
    private string _m_sGameProductId = null;
    private string _m_sGameProductName = null;
    private string _m_sSdkProductId = null;
    // 使用的支付平台
    private WCGSDKPayPlatformInfo _m_ePayPlatformInfo = null;

    // 下次能点击购买的时间 只管购买按钮
    private long _m_lNextClickTimeByPay = 0;
    // 下次能点击检查充值的时间 只管检查充值按钮
    private long _m_lNextClickTimeByCheck = 0;

    /// <summary>
    /// These defaults stand until init's replies arrive: no platform window, no SDK price, and a
    /// game-server order id is requested.
    /// </summary>
    public WCGSDKAPIPayMgr() {
        _m_bIsUsePlatformPayWnd = false;
        _m_bIsHaveSDKShowPrice = false;
        _m_bIsGetGameOrderId = true;
        _m_ePayPlatformInfo = null;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void init() {
        // 是否使用SDK充值界面
        WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.reqIsUsePlatformPayWnd(_setIsUsePlatformPayWnd);
        // SDK是否有自己的价格
        WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.reqIsHaveSDKShowPrice(_setIsHaveSDKShowPrice);
        // 是否需要获取游戏服的订单号
        WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.reqIsGetGameOrderId(_setIsGetGameOrderId);
    }

    /// <summary>
    /// 购买
    /// </summary>
    /// <param name="_rmbMoney"> CNY 人民币RMB金额 单位:元 不允许为空 </param>
    /// <param name="_usMoney"> USD 美元US金额 单位:元 不允许为空 </param>
    /// <param name="_currency"> 货币类型 </param>
    /// <param name="_gameProductId"> 游戏服物品ID </param>
    /// <param name="_gameProductName"> 游戏服物品名称 </param>
    /// <param name="_sdkProductId"> Google支付Productid </param>
    /// <param name="_gameExtInfo"> 交易附加信息, 游戏服自定义字段 </param>
    /// <param name="_callback"> 充值结果回调 </param>
    public void buy(
        string _rmbMoney,
        string _usMoney,
        string _currency,
        string _gameProductId,
        string _gameProductName,
        string _sdkProductId,
        string _gameExtInfo,
        System.Action<bool> _callback
    ) {
        // With no pay platform configured, no purchase can start, and the callback is not called.
        if(null == WCGSingleton<WCGSDKDataMgr>.instance.sdkPayPlatformList
            || WCGSingleton<WCGSDKDataMgr>.instance.sdkPayPlatformList.Count < 1 ) {
            Debug.LogError("后台没有配置充值平台类型");
            return;
        }
        // 判断点击购买按钮是否过快
        if ( Time.realtimeSinceStartup <  _m_lNextClickTimeByPay ) {
            // Example: a click at 10.7 s stores (long)10.7 + 2 = 12, so the next click is accepted
            // from 12 s on, about 1.3 s later; because of the truncation, the real gap lies
            // between one and two seconds. Rejected clicks return without calling the callback.
            Debug.Log("快速点击购买按钮被return");
            // 判定为快速点击 直接return
            return;
        }
        // 设置下次能购买的时间
        _m_lNextClickTimeByPay = (long)Time.realtimeSinceStartup + 2;
        // 记录参数
        _m_dOnBuyCallBack = _callback;
        // Kept in fields because the order-id reply arrives later and rebuilds the purchase
        // request from them; only the latest purchase is held, so a second buy accepted before the
        // first finishes also replaces the callback.
        _m_sRMBMoney = _rmbMoney;
        _m_sUSMoney = _usMoney;
        _m_sCurrency = _currency;
        _m_sGameProductId = _gameProductId;
        // The product name is translated once here, and both the order request and the purchase
        // request carry the translated text.
        _m_sGameProductName = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_gameProductName);
        _m_sSdkProductId = _sdkProductId;
        // 目前默认使用第一个充值平台 暂不支持多个充值平台的选择
        _m_ePayPlatformInfo = WCGSingleton<WCGSDKDataMgr>.instance.sdkPayPlatformList[0];

        // 判断是否需要获取游戏服订单号
        if (_m_bIsGetGameOrderId) {
            // 需要向游戏服请求generateOrderId
            WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.reqGameOrderId(
                _m_ePayPlatformInfo,
                _rmbMoney, _usMoney, _currency,
                _gameProductId, _m_sGameProductName, _sdkProductId, _gameExtInfo,
                _onReqGameOrderIdCallBack
            );
        }
        else {
            // Taken when init's reply said no game-server order id is needed; before that reply
            // arrives, the default of true sends buy down the other branch. Reports that no order
            // id is used, then requests the purchase with an empty order id and an empty SDK
            // value.
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty,
                EWCGMivitoPHPEventIndex.NO_HAVE_PHP_ORDER_ID,
                string.Empty, true, false);
            // 不需要向游戏服请求generateOrderId
            WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.reqBuyGoods(
                _m_ePayPlatformInfo,
                string.Empty, _m_sRMBMoney, _usMoney, _m_sCurrency,
                _m_sSdkProductId, _m_sGameProductId, _m_sGameProductName, string.Empty, _gameExtInfo,
                _onReqBuyGoodsCallBack
            );
        }
    }

    /// <summary>
    /// 检查充值 act bar 上 无论有没有SDK的充值界面,都会有充值按钮
    /// </summary>
    public void checkPay() {
        if (null == WCGSingleton<WCGSDKDataMgr>.instance.sdkPayPlatformList
            || WCGSingleton<WCGSDKDataMgr>.instance.sdkPayPlatformList.Count < 1) {
            Debug.LogError("后台没有配置充值平台类型");
            return;
        }
        // 判断点击检查充值按钮是否过快
        if (Time.realtimeSinceStartup < _m_lNextClickTimeByCheck) {
            // The check throttle works like the buy throttle but with a five-second step; it has
            // its own timer, so buying and checking do not block each other. The check always
            // targets the same first platform that buy uses.
            Debug.Log("快速点击购买按钮被return");
            // 判定为快速点击 不做处理
            return;
        }
        // 设置下次能检查充值的时间
        _m_lNextClickTimeByCheck = (long)Time.realtimeSinceStartup + 5;
        // 进行检查充值
        WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.reqSDKCheckPay(WCGSingleton<WCGSDKDataMgr>.instance.sdkPayPlatformList[0]);
    }

    /// <summary>
    /// 打开SDK的充值界面
    /// </summary>
    /// <param name="_callback"> 充值界面关闭后的回调  bool充值界面是否打开成功 , string回调信息</param>
    public void openSDKRechargeInterface(System.Action<bool, string> _callback) {
        // Returns without calling the callback when the platform window flag is off, and also when
        // the PC SDK access is not enabled.
        if (!_m_bIsUsePlatformPayWnd) {
            return;
        }

        if (WCGSingleton<WCGPCSDKAccessMgr>.instance.IsEnble) {
            // pc平台
            WCGSingleton<WCGPCSDKAccessMgr>.instance.openSDKRechargeInterface(
                WCGSingleton<WCGSDKDataMgr>.instance.sdkPayPlatformList[0],
                (EWCGPCSDKCallBackType _callbackType, string _callbackStr) => {
                    if (null != _callback) {
                        _callback(_callbackType == EWCGPCSDKCallBackType.SUC, _callbackStr);
                    }
                    // Clearing the captured callback turns any later SDK callback for the same
                    // window into a no-op.
                    _callback = null;
                }
            );
        }
    }

    /// <summary>
    /// 获取钻石数量
    /// </summary>
    public long getGemNum() {
        // Reads the current gem balance from the player's resource manager.
        return WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM);
    }

    /// <summary>
    /// 获取金币数量
    /// </summary>
    public long getSilverNum() {
        return WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.SILVER);
    }

    /// <summary>
    /// 获取Vip等级
    /// </summary>
    public int getVipLevel() {
        // Always returns 0.
        return 0;
    }

    /// <summary>
    /// 是否使用platformwnd  后台配置
    /// </summary>
    private void _setIsUsePlatformPayWnd(bool _isUse) {
        _m_bIsUsePlatformPayWnd = _isUse;
    }

    /// <summary>
    /// sdk是否有自己的价格  后台配置
    /// </summary>
    private void _setIsHaveSDKShowPrice(bool _isUse) {
        _m_bIsHaveSDKShowPrice = _isUse;
    }

    /// <summary>
    /// 是否需要获取游戏服务器的订单号  后台配置
    /// </summary>
    private void _setIsGetGameOrderId(bool _isUse) {
        _m_bIsGetGameOrderId = _isUse;
    }

    /// <summary>
    /// 请求游戏服充值订单号 回调
    /// </summary>
    private void _onReqGameOrderIdCallBack(bool _isSuc, string _gameOrderId, string _sdkValue, string _gameExtinfo) {
        // Success with a non-empty id continues to the SDK purchase, combining the fields stored
        // by buy with the SDK value and extra info sent by the server. An empty id or a failed
        // request ends the purchase: the stored callback receives false and is cleared, and an
        // empty id also reports the failure event.
        if (_isSuc) {
            if (!string.IsNullOrEmpty(_gameOrderId)) {
                WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty,
                    EWCGMivitoPHPEventIndex.GET_PHP_ORDER_ID_SUC,
                    _gameOrderId, true, false);
                // 向游戏服请求申请订单号成功
                WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.reqBuyGoods(
                    _m_ePayPlatformInfo,
                    _gameOrderId, _m_sRMBMoney, _m_sUSMoney, _m_sCurrency,
                    _m_sSdkProductId, _m_sGameProductId, _m_sGameProductName, _sdkValue, _gameExtinfo,
                    _onReqBuyGoodsCallBack
                );
            }
            else {
                WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty,
                    EWCGMivitoPHPEventIndex.GET_PHP_ORDER_ID_FAIL,
                    string.Empty, true, false);

                // 申请订单号为null 购买错误
                Debug.LogError("申请游戏订单号失败,直接回调充值失败 " + "gameOrderId == null");
                if (null != _m_dOnBuyCallBack) {
                    _m_dOnBuyCallBack(false);
                    _m_dOnBuyCallBack = null;
                }
            }
        }
        else {
            // 向游戏服申请订单号失败 购买错误
            Debug.LogError("申请游戏订单号失败,直接回调充值失败 " + "isSuc == false");
            if (null != _m_dOnBuyCallBack) {
                _m_dOnBuyCallBack(false);
                _m_dOnBuyCallBack = null;
            }
        }
    }

    /// <summary>
    /// 请求购买商品 回调
    /// </summary>
    private void _onReqBuyGoodsCallBack(bool _isSuc) {
        // Common end of both purchase paths; clearing the field means the stored callback is
        // called at most once.
        if (null != _m_dOnBuyCallBack) {
            _m_dOnBuyCallBack(_isSuc);
            _m_dOnBuyCallBack = null;
        }
    }
}
