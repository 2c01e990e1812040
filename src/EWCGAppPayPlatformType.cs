/// <summary>
/// The pay numbering is separate from the login numbering: XIANYU is 7 for login but 1 for pay.
/// </summary>
public enum EWCGAppPayPlatformType
{
    NONE,
    XIANYU,
    UC,
    XIAOMI,
    QIHOO,
    YYB,
    JG,
    HUAWEI,
    BAIDU,
    VIVO,
    LENOVO,
    OPPO,
    JINLI,
    COOLPAD,
    MZ,
    BILIBILI,
    /// <summary>
    /// GOOGLE and APPSTORE are placed in the middle of the list, so later pay values do not follow
    /// the login order.
    /// </summary>
    GOOGLE,
    APPSTORE,
    DOUYU,
    WUFAN,
    M4399,
    ZHANQI,
    PPTV,
    DANGLE,
    SHUNWANG,
    LEIDIANMNQ,
    I4,
    YYBATTLE,
    HULUXIA,
    LAOYUEGOU,
    PC7K,
    PC4399,
    PCQQGAME,
    YUEWEN,
    M19
}
