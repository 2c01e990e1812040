/// <summary>
/// Builds the Android update URLs for the platform and game resources. Each getter takes its base
/// URL from the WCGPHPConfigMgr singleton, or falls back to a fixed local address when that value
/// is null or empty, and then appends the "/android" segment.
/// </summary>
public class LANRARIASettingFunc
{
    //平台资源更新地址
    public static string getPlatResUpdateURL()
    {
        string resUrl = string.Empty;
        if (WCGSingleton<WCGPHPConfigMgr>.instance.getGamePlatResUrl() == null || WCGSingleton<WCGPHPConfigMgr>.instance.getGamePlatResUrl().Length <= 0)
        {
            resUrl = "http://127.0.0.1/lanraria_plat";
        }
        else
        {
            resUrl = WCGSingleton<WCGPHPConfigMgr>.instance.getGamePlatResUrl();
        }
        return resUrl + "/android";
    }

    //游戏资源更新地址
    public static string getGameResUpdateURL()
    {
        string resUrl = string.Empty;
        if (WCGSingleton<WCGPHPConfigMgr>.instance.getGameResUrl() == null || WCGSingleton<WCGPHPConfigMgr>.instance.getGameResUrl().Length <= 0)
        {
            resUrl = "http://127.0.0.1/lanraria_asset";
        }
        else
        {
            resUrl = WCGSingleton<WCGPHPConfigMgr>.instance.getGameResUrl();
        }
        return resUrl + "/android";
    }
}
