/// <summary>
/// Lazily created single instance of a WCGChatSetting bound to a fixed path string; the public
/// constructor still allows instances with other paths.
/// </summary>
public class WCGGuildMemChatSetting : WCGChatSetting
{
    private static string _m_sPath = "cache_guild_chat_setting_0714";

    private static WCGGuildMemChatSetting _g_instance;

    public static WCGGuildMemChatSetting instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGuildMemChatSetting(_m_sPath);
            }
            return _g_instance;
        }
    }

    public WCGGuildMemChatSetting(string _savePath) : base(_savePath)
    {
    }
}
