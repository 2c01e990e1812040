// 用于SDK管理器的支付平台信息类, 因为游戏与SDK每次打开游戏或切换服务器需要交互, 统一使用这个类保管
public class WCGSDKPayPlatformInfo : WCGSingleton< WCGSDKPayPlatformInfo >
{
    EWCGAppPayPlatformType  _m_ePayType;            // 支付平台类型
    string                  _m_sGameOrderIdUrl;     // 获取游戏订单ID地址
    string                  _m_sPayCallBackUrl;     // 支付成功回调地址

    public EWCGAppPayPlatformType   payType                 { get { return _m_ePayType; }          }
    public string                   gameOrderIdUrl          { get { return _m_sGameOrderIdUrl; }   }
    public string                   gamePayCallBackUrl      { get { return _m_sPayCallBackUrl; }   }

    /// <summary>
    /// Returns false when the pay type has no row in the bundled app table, and true once both URLs
    /// have been rebuilt from that row.
    /// </summary>
    public bool     initPayPlatformInfo(EWCGAppPayPlatformType _payType)
    {
        // The pay type is stored before the lookup, so on failure payType reports the new type
        // while both URLs keep whatever they held before, which is null on first use.
        _m_ePayType                             = _payType;
        LANRARIAAppPayPlatformRefObj _payPlatformRef = WCGSingleton<WCGPRefCoreMgr>.instance.appPayPlatformMap.getRef((int)_m_ePayType);
        if(_payPlatformRef == null)
        {
            UnityEngine.Debug.LogError("获取支付平台信息失败，原因：在随包资源APP表里面找不到该" + _m_ePayType + "平台数据");
            return false;
        }

        // Each URL is the configured recharge sign base followed by the table's relative address
        // with no separator added, so a base of "A/" and an address of "b" give "A/b".
        _m_sGameOrderIdUrl      = string.Format("{0}{1}", WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.rechargeSignUrl, _payPlatformRef.gameOrderId_address);
        _m_sPayCallBackUrl      = string.Format("{0}{1}", WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.rechargeSignUrl, _payPlatformRef.pay_address);

        return true;
    }
}
