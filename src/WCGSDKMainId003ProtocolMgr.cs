/*
 * Wraps the pay-platform protocol calls. They ask whether the platform's own pay window is used,
 * fetch game order ids, buy goods, query SDK display prices, trigger the APPSTORE or GOOGLE
 * check-pay, and ask whether the game gets its order id itself. Each request that takes a callback
 * stores it in a private single-slot field before dispatching. It then either answers through
 * WCGPCSDKAccessMgr when IsEnble is set, or sends a connectUnityToSDK message under
 * PayPlatformSDK. The matching ret method invokes the stored callback once and clears the slot. A
 * second request of the same kind sent before the reply replaces the earlier caller's callback.
 * The buy and order-id flows also report begin, success and failure events through processAD.
 */
using System;
using UnityEngine;

/// <summary>
/// Messages for protocol number = 3
/// </summary>
public class WCGSDKMainId003ProtocolMgr : WCGSingleton<WCGSDKMainId003ProtocolMgr>
{
    /// <summary>
    /// 请求是否自己打开支付平台的支付窗口
    /// </summary>
    public void reqIsUsePlatformPayWnd(System.Action<bool> _callback)
    {
        // The callback is stored before branching because the PC path replies synchronously inside
        // this call, through retIsUsePlatformPayWnd.
        _onReqIsUsePlatformPayWndCallBack = _callback;

        if (WCGSingleton<WCGPCSDKAccessMgr>.instance.IsEnble)
        {
            // On the PC path the success flag is always true, and the answer comes straight from
            // isUsePlatformPayWnd.
            retIsUsePlatformPayWnd(true, WCGSingleton<WCGPCSDKAccessMgr>.instance.isUsePlatformPayWnd());
        }
        else
        {
            // No payload is sent. The message id alone carries the question.
            WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK((byte)EWCGSdk2GcMainType.PayPlatformSDK, (byte)EWCGSdk2GcMsgId003.isUsePlatformPayWnd,
                                                          new WCGSDK2GC_003_001_RetIsUsePlatformPayWnd(),
                                                          null);
        }
    }
    /// <summary>
    /// 回是否自己打开支付平台的支付窗口
    /// </summary>
    public void retIsUsePlatformPayWnd(bool _isSuc, bool _isUsePlatformPayWnd)
    {
        // _isSuc is not forwarded, so the caller sees only _isUsePlatformPayWnd. A reply that
        // arrives with no stored callback is dropped.
        if (_onReqIsUsePlatformPayWndCallBack != null)
        {
            _onReqIsUsePlatformPayWndCallBack(_isUsePlatformPayWnd);
            _onReqIsUsePlatformPayWndCallBack = null;
        }
    }


    #region 请求购买
    /// <summary>
    /// 请求购买商品
    /// </summary>
    public void reqBuyGoods(WCGSDKPayPlatformInfo _payPlatformInfo,
                            string _gameOrderId,
                            string _rmbMoney,
                            string _usMoney,
                            string _currency,
                            string _sdkProductId,
                            string _gameProductId,
                            string _gameProductName,
                            string _sdkValue,
                            string _gameExtInfo,
                            System.Action<bool> _callback)
    {
        // The begin event carries the game order id and is logged before the callback is stored or
        // any request is sent.
        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.SDKPAY_BEGIN, _gameOrderId, true, false);

        _onReqBuyGoodsCallBack = _callback;

        if (WCGSingleton<WCGPCSDKAccessMgr>.instance.IsEnble)
        {
            WCGSingleton<WCGPCSDKAccessMgr>.instance.pay(_payPlatformInfo,
                                                         _gameOrderId,
                                                         _rmbMoney,
                                                         _usMoney,
                                                         _currency,
                                                         _sdkProductId,
                                                         _gameProductId,
                                                         _gameProductName,
                                                         _sdkValue,
                                                         _gameExtInfo,
                                                         (_sdkCallBackType, _retStr) =>
                                                         {
                                                             // The returned string is discarded. Only a SUC
                                                             // result counts as a successful purchase.
                                                             retBuyGoods(_sdkCallBackType == EWCGPCSDKCallBackType.SUC);
                                                         });
        }
        else
        {
            // On the native path all ten purchase fields are packed into the payload in the same
            // order as the parameters.
            WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK((byte)EWCGSdk2GcMainType.PayPlatformSDK, (byte)EWCGSdk2GcMsgId003.ReqBuyGoods,
                                                          new WCGSDK2GC_003_002_RetBuyGoods(),
                                                          WCGGC2SDK_003_002_ReqBuyGoods.makeData(_payPlatformInfo,
                                                                                                 _gameOrderId,
                                                                                                 _rmbMoney,
                                                                                                 _usMoney,
                                                                                                 _currency,
                                                                                                 _sdkProductId,
                                                                                                 _gameProductId,
                                                                                                 _gameProductName,
                                                                                                 _sdkValue,
                                                                                                 _gameExtInfo));
        }
    }
    /// <summary>
    /// 回请求购买商品
    /// </summary>
    public void retBuyGoods(bool _isSuc)
    {
        // The success and failure events are logged with an empty parameter before the caller's
        // callback runs.
        if (_isSuc)
        {
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.SDKPAY_SUC, string.Empty, true, false);
        }
        else
        {
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.SDKPAY_FAIL, string.Empty, true, false);
        }

        if (_onReqBuyGoodsCallBack != null)
        {
            _onReqBuyGoodsCallBack(_isSuc);
            _onReqBuyGoodsCallBack = null;
        }
    }
    #endregion


    #region 请求获得平台订单号
    /// <summary>
    /// 请求SDK获得平台订单号
    /// </summary>
    public void reqGameOrderId(WCGSDKPayPlatformInfo _payPlatformInfo,
                              string _rmbMoney,
                              string _usMoney,
                              string _currency,
                              string _gameProductId,
                              string _gameProductName,
                              string _sdkProductId,
                              string _gameExtInfo,
                              System.Action<bool, string, string, string> _reqGameOrderIdCallBack)
    {
        // The start event is logged with an empty parameter before the callback is stored.
        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.GET_PHP_ORDER_ID_START, string.Empty, true, false);

        _onReqGameOrderIdCallBack = _reqGameOrderIdCallBack;

        if (WCGSingleton<WCGPCSDKAccessMgr>.instance.IsEnble)
        {
            // retGameOrderId is passed directly as the PC callback, so its four-argument signature
            // must stay matched to what getGameOrderId delivers.
            WCGSingleton<WCGPCSDKAccessMgr>.instance.getGameOrderId(_payPlatformInfo,
                                                                    _rmbMoney,
                                                                    _usMoney,
                                                                    _currency,
                                                                    _gameProductId,
                                                                    _gameProductName,
                                                                    _sdkProductId,
                                                                    _gameExtInfo,
                                                                    retGameOrderId);
        }
        else
        {
            WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK((byte)EWCGSdk2GcMainType.PayPlatformSDK, (byte)EWCGSdk2GcMsgId003.ReqGameOrderId,
                                                          new WCGSDK2GC_003_003_RetGameOrderId(),
                                                          WCGGC2SDK_003_003_ReqGameOrderId.makeData(_payPlatformInfo, _rmbMoney, _usMoney, _currency, _gameProductId, _gameProductName, _sdkProductId, _gameExtInfo));
        }
    }
    /// <summary>
    /// 回请求SDK获得平台订单号
    /// </summary>
    public void retGameOrderId(bool _isSuc, string _gameOrderId, string _sdkValue, string _gameExtinfo)
    {
        // The success event needs both the flag and a non-empty order id. The callback still
        // receives the raw _isSuc, so a reply of true with an empty id logs the FAIL event while
        // the caller gets true and an empty id.
        if (_isSuc && (!string.IsNullOrEmpty(_gameOrderId)))
        {
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.GET_PHP_ORDER_ID_SUC, _gameOrderId, true, false);
        }
        else
        {
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.GET_PHP_ORDER_ID_FAIL, string.Empty, true, false);
        }

        if (_onReqGameOrderIdCallBack != null)
        {
            _onReqGameOrderIdCallBack(_isSuc, _gameOrderId, _sdkValue, _gameExtinfo);
            _onReqGameOrderIdCallBack = null;
        }
    }
    #endregion


    #region 请求获得SDK中心化显示的价格
    /// <summary>
    /// 请求 是否有SDK显示的价格
    /// </summary>
    public void reqIsHaveSDKShowPrice(System.Action<bool> _callback)
    {
        // There is no PC branch here. The question always goes to the native SDK with no payload.
        _onReqIsHaveSDKShowPrice = _callback;

        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK((byte)EWCGSdk2GcMainType.PayPlatformSDK, (byte)EWCGSdk2GcMsgId003.IsHaveSDKShowPrice,
                                                      new WCGSDK2GC_003_004_RetIsHaveSDKShowPrice(),
                                                      null);
    }
    /// <summary>
    /// 回 是否有SDK显示的价格
    /// <param name="_isSuc">是否成功(固定成功)</param>
    /// <param name="_isHaveSDKShowPrice">是否有SDK显示价格</param>
    /// </summary>
    public void retIsHaveSDKShowPrice(bool _isSuc, bool _isHaveSDKShowPrice)
    {
        // The caller's callback runs before the price substitution starts, and the substitution is
        // requested whenever the answer is true.
        if (_onReqIsHaveSDKShowPrice != null)
        {
            _onReqIsHaveSDKShowPrice(_isHaveSDKShowPrice);
            _onReqIsHaveSDKShowPrice = null;
        }

        if (_isHaveSDKShowPrice)
        {
            //请求 SDK的显示对相关表的替代
            WCGSingleton<WCGPHPGoodsConfigMgr>.instance.reqSDKShowPrice();
        }
    }


    /// <summary>
    /// 请求SDK的显示对表的替代
    /// <param name="_sdkGoodsId">SDK商品活动ID</param>
    /// <param name="_callback">回调</param>
    /// </summary>
    public void reqSDKShowPrice(string _sdkGoodsId, System.Action<bool, string> _callback)
    {
        // This is another single slot, and each call replaces any callback still waiting for its
        // reply.
        _onReqSDKShowPriceCallBack = _callback;

        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK((byte)EWCGSdk2GcMainType.PayPlatformSDK, (byte)EWCGSdk2GcMsgId003.ReqSDKShowPrice,
                                                                 new WCGSDK2GC_003_005_RetSDKShowPrice(),
                                                                 WCGGC2SDK_003_005_ReqSDKShowPrice.makeData(_sdkGoodsId));
    }
    /// <summary>
    /// 回 SDK的显示对表的替代
    /// </summary>
    /// <param name="_isSuc">是否SDK数据替换成功</param>
    /// <param name="_sdkShowPrice">对应的价格</param>
    public void retSDKShowPrice(bool _isSuc, string _sdkShowPrice)
    {
        if (_onReqSDKShowPriceCallBack != null)
        {
            // The callback is copied and the slot cleared before invoking it. A callback that
            // immediately calls reqSDKShowPrice again therefore keeps its new callback; clearing
            // afterwards would wipe it.
            var mCallBackCallBack = _onReqSDKShowPriceCallBack;
            _onReqSDKShowPriceCallBack = null;

            mCallBackCallBack(_isSuc, _sdkShowPrice);
        }
    }
    #endregion


    #region 请求 苹果\GOOGLE支付
    /// <summary>
    /// 请求 SDK苹果\GOOGLE 支付
    /// <param name="_payPlatformInfo">平台数据</param>
    /// </summary>
    public void reqSDKCheckPay(WCGSDKPayPlatformInfo _payPlatformInfo)
    {
        // A null platform returns without sending anything. There is no callback, so the caller
        // gets no reply.
        if (_payPlatformInfo == null)
        {
            return;
        }

        // Only APPSTORE and GOOGLE pay types reach the SDK. Any other type returns silently.
        if (_payPlatformInfo.payType != EWCGAppPayPlatformType.APPSTORE &&
            _payPlatformInfo.payType != EWCGAppPayPlatformType.GOOGLE)
        {
            return;
        }

        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK((byte)EWCGSdk2GcMainType.PayPlatformSDK, (byte)EWCGSdk2GcMsgId003.ReqSDKCheckPay,
                                                                 new WCGSDK2GC_003_006_RetSDKCheckPay(),
                                                                 WCGGC2SDK_003_006_ReqSDKCheckPay.makeData(_payPlatformInfo));
    }
    /// <summary>
    /// 回 SDK苹果\GOOGLE 支付
    /// </summary>
    /// <param name="_isSuc">是否成功</param>
    public void retSDKCheckPay(bool _isSuc)
    {
    }
    #endregion


    #region 请求游戏中心化平台是否直接请求订单号
    /// <summary>
    /// 请求 游戏中心化平台是否直接请求订单号
    /// <param name="_callback">回调</param>
    /// </summary>
    public void reqIsGetGameOrderId(System.Action<bool> _callback)
    {
        // The callback is stored first because the PC path answers synchronously from
        // pcSDKConfig.isGetGameOrderId.
        _onReqIsGetGameOrderId = _callback;

        if (WCGSingleton<WCGPCSDKAccessMgr>.instance.IsEnble)
        {
            // With a null pcSDKConfig the callback is never invoked and stays stored until the
            // next reqIsGetGameOrderId replaces it.
            if (WCGSingleton<WCGPCSDKAccessMgr>.instance.pcSDKConfig != null)
            {
                retIsGetGameOrderId(true, WCGSingleton<WCGPCSDKAccessMgr>.instance.pcSDKConfig.isGetGameOrderId);
            }
        }
        else
        {
            WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK((byte)EWCGSdk2GcMainType.PayPlatformSDK, (byte)EWCGSdk2GcMsgId003.ReqIsGetGameOrderId,
                                                                     new WCGSDK2GC_003_007_RetIsGetGameOrderId(),
                                                                     null);
        }
    }
    /// <summary>
    /// 回 游戏中心化平台是否直接请求订单号
    /// </summary>
    /// <param name="_isSuc">是否成功</param>
    /// <param name="_isGetGameOrderId">是否自己获得订单号(true则自己获得订单号,false则通过SDK获得订单号)</param>
    public void retIsGetGameOrderId(bool _isSuc, bool _isGetGameOrderId)
    {
        // Only the flag reaches the caller: true means the game gets its own order id, and false
        // means it goes through the SDK. _isSuc is not forwarded.
        if (_onReqIsGetGameOrderId != null)
        {
            _onReqIsGetGameOrderId(_isGetGameOrderId);
            _onReqIsGetGameOrderId = null;
        }
    }


    /// <summary>
    /// These are one-shot reply slots, one per request kind. Each is set by its req method and
    /// cleared by its ret method after the callback has been invoked.
    /// </summary>
    private System.Action<bool> _onReqIsUsePlatformPayWndCallBack;
    private System.Action<bool> _onReqIsHaveSDKShowPrice;
    private System.Action<bool> _onReqIsGetGameOrderId;

    private System.Action<bool, string, string, string> _onReqGameOrderIdCallBack;
    private System.Action<bool> _onReqBuyGoodsCallBack;
    private System.Action<bool, string> _onReqSDKShowPriceCallBack;
    #endregion
}
