/// <summary>
/// Lazily creates one shared read-chat record for friend chats, stored under a fixed cache path.
/// The first read of instance builds it from that path.
/// </summary>
public class WCGFriendChatSetting : WCGChatSetting
{
    public WCGFriendChatSetting(string _savePath) : base(_savePath) { }

    // singleton 相关
    //-----------------------------------------------------
    private static WCGFriendChatSetting _g_instance;
    public static WCGFriendChatSetting instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGFriendChatSetting(_m_sPath);
            }
            return _g_instance;
        }
    }
    //-----------------------------------------------------

    // 文件保存路径
    private static string _m_sPath = "cache_friend_chat_setting_0714";
}
