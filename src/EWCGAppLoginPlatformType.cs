/// <summary>
/// Login platforms; NONE is 0 and GUEST is 1.
/// </summary>
public enum EWCGAppLoginPlatformType
{
    NONE,
    GUEST,
    VK,
    FACEBOOK,
    GOOGLE,
    GAMECENTER,
    WECHAT,
    QQ,
    XIANYU,
    UC,
    XIAOMI,
    QIHOO,
    /// <summary>
    /// YYBQQ and YYBWX are separate login values, but on the pay side both map to the single YYB
    /// value.
    /// </summary>
    YYBQQ,
    YYBWX,
    /// <summary>
    /// JGQQ and JGWX are likewise separate here, while the pay enum has only JG.
    /// </summary>
    JGQQ,
    JGWX,
    HUAWEI,
    BAIDU,
    VIVO,
    LENOVO,
    OPPO,
    JINLI,
    COOLPAD,
    MZ,
    BILIBILI,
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
