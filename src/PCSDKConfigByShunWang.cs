/// <summary>
/// 平台数据源
/// </summary>
public class PCSDKConfigByShunWang  {

    /// <summary>
    /// 网站SDK来源唯一标识(区分于其他渠道)
    /// </summary>
    public const string SDKADFROM = "pc-shunwang";

    /// <summary>
    /// 平台应用ID (与充值回调参数中的gameId是一样的)
    /// </summary>
    public const int APPID = 10672;

    /// <summary>
    /// 平台验证key (与充值回调md5验证时用到的paykey是一样的)
    /// </summary>
    public const string PAYKEY = "";

    /// <summary>
    /// 充值接口URL (除了服务器URL外 其他参数支持代办游戏自已定义)
    /// </summary>
    public const string SDKPAYURL = "http://pay.example/html/pay";
}
